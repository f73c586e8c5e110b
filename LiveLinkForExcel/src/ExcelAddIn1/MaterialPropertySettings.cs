/*
 * Plain data holder for one material property: name, type, unit, range, property group and
 * constant flag.
 */
namespace ExcelAddIn1
{
    public class MaterialPropertySettings
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Unit { get; set; }
        public string Range { get; set; }
        public string PropertyGroup { get; set; }
        public bool Constant { get; set; }
    }
}
