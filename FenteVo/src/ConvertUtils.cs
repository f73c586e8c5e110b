/*
 * Converts arrays between the jagged form (T[][]) and the rectangular form (T[,]) for int, bool,
 * string, float and double, and transposes jagged double arrays. The wrapper classes call ja2a on
 * jagged results before handing them out. Each routine takes its column count from the first row,
 * so every input needs at least one row, and the rows must be at least that long.
 */
namespace FenteVo {
	public static class ConvertUtils {
    /// Transpose an array of doubles, "fixing" PowerCOM's returning a2ja as double[3][7] instead of double[7][3] 
    public static double[][] transpose(double[][] array) {
      // Rows of the result are the columns of the input, so {{1,2,3},{4,5,6}} (2 rows of 3)
      // becomes {{1,4},{2,5},{3,6}} (3 rows of 2).
      double[][] result = new double[array[0].Length][];
      for (int i = 0; i < array[0].Length; i++) {
        result[i] = new double[array.Length];
        for (int j = 0; j < array.Length; j++) {
          result[i][j] = array[j][i];
        }
      }
      return result;
    }

    /// <summary>
    /// Copies a jagged int array into a zero-based rectangular one. The rectangle takes its shape
    /// from the outer length and the first row's length.
    /// </summary>
    public static int[,] ja2a(int[][] val) {
      int n1 = val.Length;
      // An empty outer array makes this index throw IndexOutOfRangeException. A later row shorter
      // than the first throws in the copy loop, and a longer row has its extra entries dropped.
      int n2 = val[0].Length;
      int[,] jaja = new int[n1, n2];
      for (int i = 0; i < n1; i++) {
        for (int j = 0; j < n2; j++) {
          jaja[i,j] = val[i][j];
        }
      }
      return jaja;
    }
    /// <summary>
    /// Copies a rectangular int array into a zero-based jagged one, starting at each dimension's
    /// lower bound rather than at 0.
    /// </summary>
    public static int[][] a2ja(int[,] val) {
      int n1 = val.GetLength(0);
      int n2 = val.GetLength(1);
      // The lower bounds let arrays whose dimensions do not start at 0 be read correctly. With
      // bounds [1..2, 1..3], aja[0][0] comes from val[1,1] and aja[1][2] from val[2,3].
      int low1 = val.GetLowerBound(0);
      int low2 = val.GetLowerBound(1);
      int[][] aja = new int[n1][];
      for (int i = 0; i < n1; i++) {
        aja[i] = new int[n2];
        for (int j = 0; j < n2; j++) {
          // A dimension of length zero gives empty rows or an empty outer array without throwing,
          // unlike ja2a.
          aja[i][j] = val[i + low1,j + low2];
        }
      }
      return aja;
    }
    public static bool[,] ja2a(bool[][] val) {
      int n1 = val.Length;
      int n2 = val[0].Length;
      bool[,] jaja = new bool[n1, n2];
      for (int i = 0; i < n1; i++) {
        for (int j = 0; j < n2; j++) {
          // Same copy as the int overload, so it has the same shape rules for empty input and
          // ragged rows.
          jaja[i,j] = val[i][j];
        }
      }
      return jaja;
    }
    public static bool[][] a2ja(bool[,] val) {
      int n1 = val.GetLength(0);
      int n2 = val.GetLength(1);
      int low1 = val.GetLowerBound(0);
      int low2 = val.GetLowerBound(1);
      bool[][] aja = new bool[n1][];
      for (int i = 0; i < n1; i++) {
        aja[i] = new bool[n2];
        for (int j = 0; j < n2; j++) {
          aja[i][j] = val[i + low1,j + low2];
        }
      }
      return aja;
    }
    public static string[,] ja2a(string[][] val) {
      int n1 = val.Length;
      int n2 = val[0].Length;
      string[,] jaja = new string[n1, n2];
      for (int i = 0; i < n1; i++) {
        for (int j = 0; j < n2; j++) {
          jaja[i,j] = val[i][j];
        }
      }
      return jaja;
    }
    public static string[][] a2ja(string[,] val) {
      int n1 = val.GetLength(0);
      int n2 = val.GetLength(1);
      int low1 = val.GetLowerBound(0);
      int low2 = val.GetLowerBound(1);
      string[][] aja = new string[n1][];
      for (int i = 0; i < n1; i++) {
        aja[i] = new string[n2];
        for (int j = 0; j < n2; j++) {
          // Only string references are copied, so both arrays point to the same string instances.
          aja[i][j] = val[i + low1,j + low2];
        }
      }
      return aja;
    }
    public static float[,] ja2a(float[][] val) {
      int n1 = val.Length;
      int n2 = val[0].Length;
      float[,] jaja = new float[n1, n2];
      for (int i = 0; i < n1; i++) {
        for (int j = 0; j < n2; j++) {
          jaja[i,j] = val[i][j];
        }
      }
      return jaja;
    }
    public static float[][] a2ja(float[,] val) {
      int n1 = val.GetLength(0);
      int n2 = val.GetLength(1);
      int low1 = val.GetLowerBound(0);
      int low2 = val.GetLowerBound(1);
      float[][] aja = new float[n1][];
      for (int i = 0; i < n1; i++) {
        aja[i] = new float[n2];
        for (int j = 0; j < n2; j++) {
          aja[i][j] = val[i + low1,j + low2];
        }
      }
      return aja;
    }
    public static double[,] ja2a(double[][] val) {
      int n1 = val.Length;
      int n2 = val[0].Length;
      double[,] jaja = new double[n1, n2];
      for (int i = 0; i < n1; i++) {
        for (int j = 0; j < n2; j++) {
          jaja[i,j] = val[i][j];
        }
      }
      return jaja;
    }
    public static double[][] a2ja(double[,] val) {
      int n1 = val.GetLength(0);
      int n2 = val.GetLength(1);
      int low1 = val.GetLowerBound(0);
      int low2 = val.GetLowerBound(1);
      double[][] aja = new double[n1][];
      for (int i = 0; i < n1; i++) {
        aja[i] = new double[n2];
        for (int j = 0; j < n2; j++) {
          aja[i][j] = val[i + low1,j + low2];
        }
      }
      return aja;
    }
    /// <summary>
    /// The three-dimensional shape comes from val[0] and val[0][0]. So val, its first row and that
    /// row's first inner array must all be non-empty, and every inner array must be at least as
    /// long as those.
    /// </summary>
    public static double[,,] ja2a(double[][][] val) {
      int n1 = val.Length;
      int n2 = val[0].Length;
      int n3 = val[0][0].Length;
      double[,,] jaja = new double[n1, n2, n3];
      for (int i = 0; i < n1; i++) {
        for (int j = 0; j < n2; j++) {
          for (int k = 0; k < n3; k++) {
            jaja[i,j, k] = val[i][j][k];
          }
        }
      }
      return jaja;
    }
  }
}
