using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using RallaVik;
using Xunit;

namespace Rennetor.Tests.Llbridge
{
    /// <summary>
    /// The bridge as the LiveLink adaptor loads it: its library in a plug-in folder with the
    /// LiveLink's config.xml beside it, its functions called with native strings.
    /// </summary>
    public unsafe class LlbridgeTests
    {
        private static Type LoadBridge(string config)
        {
            string dir = Path.Combine(Path.GetTempPath(), "rennetor-llbridge-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(SystemUtil.GetCsRoot(), "bin", SystemUtil.GetArch(), "Llbridge.dll"), Path.Combine(dir, "Llbridge.dll"));
            File.WriteAllText(Path.Combine(dir, "config.xml"), config);
            return Assembly.LoadFrom(Path.Combine(dir, "Llbridge.dll")).GetType("Llbridge");
        }

        private static object Call(Type bridge, string function, string argument = null)
        {
            IntPtr text = argument == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(argument);
            try
            {
                object[] args = argument == null ? new object[0] : new object[] { text };
                object result = bridge.GetMethod(function).Invoke(null, args);
                if (!(result is Pointer))
                    return result;
                // A list of strings ends with an empty one, so the text is read to its double null.
                char* chars = (char*)Pointer.Unbox(result);
                int length = 0;
                while (chars[length] != '\0' || (length > 0 && chars[length - 1] != '\0'))
                    length++;
                return new string(chars, 0, length);
            }
            finally
            {
                Marshal.FreeHGlobal(text);
            }
        }

        [Fact]
        public void AnswersFromItsConfigAndReportsNoPipeUnderMono()
        {
            Type bridge = LoadBridge("<LiveLink><LiveLinkName>Inventor_52a</LiveLinkName>"
                + "<FeatureVersion>name=\"exportModel\" version=\"3\"</FeatureVersion>"
                + "<FeatureType>name=\"name\" type=\"Inventor\"</FeatureType></LiveLink>");

            Assert.Equal(3, Call(bridge, "queryFeatureVersion", "exportModel"));
            Assert.Equal(1, Call(bridge, "queryFeatureVersion", "getGeomUnit"));
            Assert.Equal(0, Call(bridge, "queryFeatureVersion", "setEquations"));
            Assert.Equal("table\0Table record\0designviewrepresentation\0View\0positionalrepresentation\0Position\0"
                + "lodrepresentation\0Level of Detail\0", Call(bridge, "getConfigurationProperties"));
            // The plug-in's pipe service (net.pipe) cannot be reached under Mono.
            Assert.Equal(0, Call(bridge, "setTempDir", Path.GetTempPath()));
            Assert.Equal("", Call(bridge, "getLastError"));
        }
    }
}
