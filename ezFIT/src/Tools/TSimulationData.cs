/*
 * Keeps a list of display strings and a bindable index into it, and raises PropertyChanged for
 * Value and DisplayValue when the index changes. IncrementBy and DecrementBy move the index only
 * when the whole step stays inside the list.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ezFIT.Tools
{
    // simulation data
    public class TSimulationData : INotifyPropertyChanged
    {
        ObservableCollection<String> _DisplayValues = new ObservableCollection<String>();
        public ObservableCollection<String> DisplayValues
        {
            get
            {
                return _DisplayValues;
            }
            set
            {
                _DisplayValues = value;
                OnPropertyChanged("DisplayValues");
            }
        }
        int _Value = 0;
        public int Value
        {
            get
            {
                return _Value;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected: with 5 entries, 9 becomes
                // 4 and -2 becomes 0.
                if (value >= _DisplayValues.Count)
                {
                    value = _DisplayValues.Count - 1;
                }
                else if (value < 0)
                {
                    value = 0;
                }
                // Notifies only on a real change, and also raises DisplayValue because its text is
                // derived from the index.
                if (_Value != value)
                {
                    _Value = value;
                    OnPropertyChanged("Value");
                    OnPropertyChanged("DisplayValue");
                }
            }
        }
        public String DisplayValue
        {
            get
            {
                return _DisplayValues[_Value];
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(String name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public int IncrementBy(int offset)
        {
            // The step is taken only if it fits whole: with 5 entries at index 3, IncrementBy(1)
            // gives 4, but IncrementBy(2) leaves the index at 3.
            if (((Value + offset) < _DisplayValues.Count))
            {
                Value += offset;
                return Value;
            }
            return Value;
        }
        public int DecrementBy(int offset)
        {
            // At index 1, DecrementBy(2) would reach -1, so the index stays at 1.
            if ((Value - offset) >= 0)
            {
                Value -= offset;
                return Value;
            }
            return Value;
        }
    }
}
