using System;
using System.Runtime.InteropServices;

// Stand-in for the native renderer's 3D context (cscontext3d.ManagedContext) that SolnoRen's
// Canvas3D draws through. The native renderer is not rebuilt: the context keeps its size and a
// render buffer of that size (32-bit pixels, cleared to white), which it copies into the canvas'
// bitmap on fetch. Nothing is drawn into it.
namespace cscontext3d
{
    public enum ManagedPowerMode { Suspend, Resume }

    public enum MissingRequirementAction { DONT_WARN, BESTEFFORT_WARNS, FULL_WARNS, FISHY }

    public class ManagedRendererInitStatus
    {
        private readonly string[] missingRequirements;

        public ManagedRendererInitStatus(string[] missingRequirements)
        {
            this.missingRequirements = missingRequirements;
        }

        public bool isRendererRequirementsFulfilled() { return missingRequirements.Length == 0; }

        public MissingRequirementAction getMissingRequirementAction()
        {
            return missingRequirements.Length == 0 ? MissingRequirementAction.DONT_WARN : MissingRequirementAction.FULL_WARNS;
        }

        public string[] getMissingRequirements() { return missingRequirements; }
    }

    public class ManagedContext : IDisposable
    {
        public static string Renderer { get; private set; }
        public static string ImageLibDir { get; private set; }

        private int width;
        private int height;
        private int[] buffer = new int[0];

        public string TargetAxis { get; private set; }
        public ManagedPowerMode PowerMode { get; private set; }

        /// <summary>
        /// The stand-in has no device to check, so every renderer name is accepted.
        /// </summary>
        public static ManagedRendererInitStatus init(string renderer, int screenDpi, string setupFile, bool useDepthPeeling)
        {
            Renderer = renderer;
            return new ManagedRendererInitStatus(new string[0]);
        }

        public static void initImageLib(string pluginsDir)
        {
            ImageLibDir = pluginsDir;
        }

        public ManagedContext(string targetAxis)
        {
            TargetAxis = targetAxis;
        }

        public void setSize(int width, int height)
        {
            this.width = width;
            this.height = height;
            buffer = new int[width * height];
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = 0xFFFFFF;
            }
        }

        /// <summary>
        /// Copies the buffer row by row into the target; false when the target's size is not the
        /// context's.
        /// </summary>
        public bool fetchRenderBuffer(IntPtr target, int stride, int targetWidth, int targetHeight)
        {
            if (targetWidth != width || targetHeight != height || buffer.Length == 0)
            {
                return false;
            }
            for (int row = 0; row < height; row++)
            {
                Marshal.Copy(buffer, row * width, target + row * stride, width);
            }
            return true;
        }

        public void changePowerMode(ManagedPowerMode powerMode)
        {
            PowerMode = powerMode;
        }

        public void handleMouseEvent(ManagedMouseEvent mouseEvent)
        {
        }

        public void Dispose()
        {
            buffer = new int[0];
        }
    }
}
