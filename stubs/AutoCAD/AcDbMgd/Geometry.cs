// Stand-in for AutoCAD's geometry library (AcDbMgd): the 4x4 transform matrix.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    [Serializable]
    public struct Matrix3d
    {
        private readonly double[] _Elements;

        /// <summary>Sixteen elements, row by row.</summary>
        public Matrix3d(double[] elements)
        {
            if (elements == null || elements.Length != 16)
                throw new ArgumentException("A matrix needs 16 elements.", "elements");
            _Elements = (double[])elements.Clone();
        }

        public static Matrix3d Identity
        {
            get { return new Matrix3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }); }
        }

        public double[] ToArray()
        {
            return (double[])(_Elements ?? new double[16]).Clone();
        }

        /// <summary>Returns left * this: this transform is applied first, then the left one.</summary>
        public Matrix3d PreMultiplyBy(Matrix3d leftSide)
        {
            double[] a = leftSide.ToArray(), b = ToArray(), c = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        c[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
            return new Matrix3d(c);
        }
    }
}
