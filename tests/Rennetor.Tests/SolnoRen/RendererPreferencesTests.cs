/*
 * Checks the renderer preference: with no preferences file it reads ogl, and a change rewrites
 * only the uncommented renderer line, keeping hand-written lines and their order.
 */
using System.IO;
using RallaVik;
using Rennetor.Custom;
using Xunit;

namespace Rennetor.Tests.SolnoRenTests
{
    public class RendererPreferencesTests
    {
        [Fact]
        public void ChangedRendererIsReadBackAndOtherLinesStay()
        {
            string file = SystemUtil.GetPreferencesFilename();
            File.Delete(file);
            Assert.Equal("ogl", RendererPreferences.GetRendererPreferences().Renderer);

            RendererPreferences.ChangeRenderer("dx9");
            // Puts a commented renderer line and an unrelated key ahead of the dx9 line that the
            // first change wrote.
            File.WriteAllLines(file, new[] { "#graphics.rendering.3drend=ogl", "a.b=1", File.ReadAllText(file).Trim() });
            RendererPreferences.ChangeRenderer("sw");

            Assert.Equal(new[] { "#graphics.rendering.3drend=ogl", "a.b=1", "graphics.rendering.3drend=sw" }, File.ReadAllLines(file));
            Assert.Equal("sw", RendererPreferences.GetRendererPreferences().Renderer);
        }
    }
}
