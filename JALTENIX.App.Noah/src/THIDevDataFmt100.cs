using System;
namespace JALTENIX.App.Noah
{
    public class THIDevDataFmt100
    {
        /// <summary>
        /// Each Int16 code is set from a fixed dropdown list.
        /// </summary>
        public Int16 DeviceCategory;       //Controlled by a dropdown: HI | CI | BC | ME | USB | LA | AC
        public Int16 VentType;             //Controlled by a dropdown: C-Mould | Dome | Slit | Tube | Closed | Open | Part-Closed | Part-Open
        public Int16 EarMoldForm;          //Controlled by a dropdown: ITE | ITC-H | CIC | RIC | BTE | Hdst
        public Int16 SoundCanalType;       //Controlled by a dropdown: AC-S | AC-L 
        public Int16 BatteryType;          //Controlled by a dropdown: 10 | 13 | 312 | 675 | 675AF | 312AF | 10AF | Rch | LiIon | Stby | Audo-1 | Audo-2 | Audo-3 | Audo-4
        /// <summary>
        /// The four char arrays give fixed lengths of 40, 60, 20 and 10, totalling 130; replacing
        /// one with an array of another length changes that total.
        /// </summary>
        public char[] TypeName = new char[40];         //Textbox
        public char[] EarMoldText = new char[60];      //Textbox
        public char[] SerialNo = new char[20];         //Textbox
        public char[] Reserved = new char[10];
    }
} // end namespace
