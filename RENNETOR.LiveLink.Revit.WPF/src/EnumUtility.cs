/*
 * Attached property that fills an ItemsControl with every value of an enum type named in markup:
 * setting the name resolves a Type, and the change callback writes that enum's values into
 * ItemsSource.
 */
using System;
using System.Windows;
using System.Collections;

namespace RENNETOR.LiveLink.Revit.WPF
{
    public class EnumUtility
    {
        public static readonly DependencyProperty EnumProperty = DependencyProperty.RegisterAttached(
            "Enum", typeof(Type), typeof(EnumUtility), new PropertyMetadata(null, OnEnumChanged));

        public static Type GetEnum(DependencyObject dependencyObject)
        {
            return (Type)dependencyObject.GetValue(EnumProperty);
        }

        public static void SetEnum(DependencyObject dependencyObject, string value)
        {
            // Type.GetType returns null for a name it cannot resolve, and the callback then leaves
            // ItemsSource untouched.
            dependencyObject.SetValue(EnumProperty, value == null ? null : Type.GetType(value));
        }

        private static void OnEnumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is System.Windows.Controls.ItemsControl itemsControl && e.NewValue is Type enumType && enumType.IsEnum)
            {
                var values = Enum.GetValues(enumType);
                itemsControl.ItemsSource = (IEnumerable) values;
            }
        }
    }
}
