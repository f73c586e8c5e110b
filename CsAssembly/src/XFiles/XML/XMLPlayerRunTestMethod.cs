/*
 * Runs a method of the current test class through the main window's command manager, waiting for
 * it to finish. The method is addressed as context.Name plus "#" plus the 'name' attribute, and an
 * optional 'argument' is passed along.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    public class XMLPlayerRunTestMethod : XMLPlayerStatement
    {
        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute methodName = element.Attribute(GetXMLXName("name"));
            if (methodName == null)
            {
                throw new ArgumentException("Invalid 'RunTestMethod' instruction: Required 'name' attribute missing.");
            }
            string methodNameValue = methodName.Value;
            // For example, Name "Demo" and name "setup" give "Demo#setup".
            string testMethod = context.Name + "#" + methodNameValue;
            if (element.Attribute(GetXMLXName("argument")) == null)
            {
                x.Player.Execute(() => x.MainWindow.CommandManager.RunAndWait(new Bridge.RunTestMethodCommand(context.TestClass, testMethod)));
            }
            else
            {
                x.Player.Execute(() => x.MainWindow.CommandManager.RunAndWait(new Bridge.RunTestMethodCommand(
                    context.TestClass, testMethod, element.Attribute(GetXMLXName("argument")).Value)));
            }
        }
    }
}
