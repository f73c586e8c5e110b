/*
 * Plain data holder for one model input: its name or variable, unit, ApiName, argument, local
 * property and display name.
 */
namespace ExcelAddIn1
{
    public class ModelInputData
    {
        public string ModelInput { get; set; }
        public string NameOrVariable { get; set; }
        public string Unit { get; set; }
        public string ApiName { get; set; }
        public string Argument { get; set; }
        public string LocalProperty { get; set; }
        public string DisplayName { get; set; }
    }
}
