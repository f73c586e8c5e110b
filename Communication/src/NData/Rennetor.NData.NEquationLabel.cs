/*
 * A widget that shows an equation string, with Wysiwyg, LaTeX encoding, logging and error display
 * flags. Width and Height start at -1 and VisualizeError starts false.
 */
namespace Rennetor.NData {
    public class NEquationLabel : NWidget{
        public string Equation { get; set;}
        public bool Wysiwyg { get; set; }
        public bool LatexEncoding { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool IsLoggingEnabled { get; set; }
        public bool VisualizeError { get; set; }
        public NEquationLabel() {
            Width = -1;
            Height = -1;
            VisualizeError = false;
        }
    }
}
