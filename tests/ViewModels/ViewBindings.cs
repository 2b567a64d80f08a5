using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Tests.ViewModels
{
    /// <summary>
    /// An ezFIT (027) view as its XAML in the source tree declares it (WPF does not run here): its
    /// named elements, and their binding paths followed on the data context as WPF follows them.
    /// </summary>
    internal static class ViewBindings
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// The named elements of a view (a path under ezFIT/src), by x:Name, in document order.
        /// </summary>
        internal static List<XElement> Elements(string aView)
        {
            string lFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "ezFIT", "src", aView);
            return XDocument.Load(lFile).Descendants().Where(e => e.Attribute(Xaml + "Name") != null).ToList();
        }

        internal static XElement Element(string aView, string aName)
        {
            return Elements(aView).Single(e => Name(e) == aName);
        }

        internal static string Name(XElement anElement)
        {
            return (string)anElement.Attribute(Xaml + "Name");
        }

        /// <summary>
        /// The path of an attribute's "{Binding Path, ...}", null when it holds none.
        /// </summary>
        internal static string BindingPath(XElement anElement, string anAttribute)
        {
            Match lMatch = Regex.Match((string)anElement.Attribute(anAttribute) ?? "", @"^\{Binding (?:Path=)?([^,}]+)");
            return lMatch.Success ? lMatch.Groups[1].Value : null;
        }

        /// <summary>
        /// Follows a path of properties and [n] indexers; a member the path names must exist.
        /// </summary>
        internal static object GetValue(object aSource, string aPath)
        {
            foreach (Match lStep in Regex.Matches(aPath, @"\w+|\[\d+\]"))
            {
                aSource = lStep.Value.StartsWith("[") ? ((IList)aSource)[Index(lStep.Value)] : Property(aSource, lStep.Value).GetValue(aSource);
            }
            return aSource;
        }

        /// <summary>
        /// Stores a box's text at the end of its path, converted to the member's type as the binding
        /// converts it; an enum is a combo's SelectedIndex (TGenderToIntConverter).
        /// </summary>
        internal static void SetText(object aSource, string aPath, string aText)
        {
            int lLast = Math.Max(aPath.LastIndexOf('.'), aPath.LastIndexOf('['));
            object lOwner = GetValue(aSource, aPath.Substring(0, lLast));
            string lStep = aPath.Substring(lLast).TrimStart('.');
            if (lStep.StartsWith("["))
            {
                ((IList)lOwner)[Index(lStep)] = int.Parse(aText);
                return;
            }
            PropertyInfo lProperty = Property(lOwner, lStep);
            Type lType = lProperty.PropertyType;
            lProperty.SetValue(lOwner, lType.IsEnum ? Enum.ToObject(lType, int.Parse(aText)) : Convert.ChangeType(aText, lType));
        }

        private static int Index(string aStep)
        {
            return int.Parse(aStep.Trim('[', ']'));
        }

        private static PropertyInfo Property(object anOwner, string aName)
        {
            PropertyInfo lProperty = anOwner.GetType().GetProperty(aName);
            if (lProperty == null)
                throw new MissingMemberException(anOwner.GetType().FullName, aName);
            return lProperty;
        }
    }
}
