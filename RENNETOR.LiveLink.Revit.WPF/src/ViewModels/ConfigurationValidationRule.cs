/*
 * Validation rule that fails a Configuration with an empty Name, reporting a message held in a
 * static field shared by every instance.
 */
using System.Globalization;
using System.Windows.Controls;

namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    class ConfigurationValidationRule : ValidationRule
    {
        private static string emptyNameError = "Empty name!";

        public static string EmptyNameError
        {
            get { return emptyNameError; }
            set { emptyNameError = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Values that are not a Configuration fall through and are reported valid.
            if (value is Configuration configuration && configuration.Name.Length == 0)
            {
                return new ValidationResult(false, EmptyNameError);
            }
            return new ValidationResult(true, null);
        }
    }
}
