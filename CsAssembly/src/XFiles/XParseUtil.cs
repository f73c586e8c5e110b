/*
 * Evaluates expression strings into numbers, arrays and matrices by sending a ParseCommand through
 * the main window's command manager. Each method passes a delegate to x.Player.Execute, which for
 * the XPlayer runs it synchronously on the main window dispatcher and waits for the UI to idle.
 * This means the locals captured by the lambda are filled in once Execute returns. The value is
 * read from the ParseData field that matches the requested ReturnType.
 */
using RallaVik;
using IxteTia.Bridge;
using System;
using System.Linq;

namespace IxteTia.XFiles
{
	public class XParseUtil
	{
		// Parsing scalar values

		public static Complex parseComplex(X x, string expr)
		{
			// These stay zero only if the delegate never assigns them; the two parts are copied
			// out of the closure and combined after Execute returns.
			var re = 0d;
			var im = 0d;
            x.Player.Execute(new Action(() =>
            {
                var answer = x.MainWindow.CommandManager.RunAndWait(new ParseCommand(ParseCommand.ReturnType.COMPLEX, expr));
                re = answer.ParseData.ComplexRe;
                im = answer.ParseData.ComplexIm;
            }));
			return new Complex(re, im);
		}

		public static double parseDouble(X x, string expr)
		{
			double data = 0d;
            x.Player.Execute(new Action(() =>
            {
                var answer = x.MainWindow.CommandManager.RunAndWait(new ParseCommand(ParseCommand.ReturnType.DOUBLE, expr));
                data = answer.ParseData.DoubleValue;
            }));
			return data;
		}

	    // Parsing array values

		public static double[] parseDouble(X x, string[] expr)
		{
			double[] data = null;
            x.Player.Execute(new System.Action(() =>
            {
                var answer = x.MainWindow.CommandManager.RunAndWait(new ParseCommand(ParseCommand.ReturnType.DOUBLE, expr));
                data = answer.ParseData.DoubleArray;
            }));
                
			return data;
		}

		public static double[][] parseDouble(X x, string[][] expr)
		{
            double[][] data = null;
            x.Player.Execute(new Action(() =>
            {
                var answer = x.MainWindow.CommandManager.RunAndWait(new ParseCommand(ParseCommand.ReturnType.DOUBLE, expr));
                // LINQ ToArray turns the returned row sequence into the jagged array; the array
                // overloads use the same DOUBLE return type as the scalar one and differ only in
                // the expression shape sent.
                data = answer.ParseData.Double2DArray.ToArray();
            }));

			return data;
		}

		public static int parseInt(X x, string expr)
		{
			// -1 is returned only if the delegate never sets the value, so it cannot be told apart
			// from a parsed -1.
			int value = -1;
			x.Player.Execute(new Action(() =>
			{
                var answer = x.MainWindow.CommandManager.RunAndWait(new ParseCommand(ParseCommand.ReturnType.INT, expr));
                value = answer.ParseData.IntValue;
            }));
			return value;
		}

		public static int[] parseInt(X x, string[] expr)
		{
            int[] data = null;
			x.Player.Execute(new Action(() =>
            {
                var answer = x.MainWindow.CommandManager.RunAndWait(new ParseCommand(ParseCommand.ReturnType.INT, expr));
                data = answer.ParseData.IntArray;
            }));
            
			return data;
		}

		/// <summary>
		/// The property string is forwarded to the command unchanged with the DOUBLEMATRIX return
		/// type; ParseCommand decides what it selects.
		/// </summary>
		public static double[][] evalMatrix(X x, string[][] exprs, string property)
		{
			double[][] data = null;

			x.Player.Execute(new Action(() =>
            {
                var answer = x.MainWindow.CommandManager.RunAndWait(new ParseCommand(ParseCommand.ReturnType.DOUBLEMATRIX, exprs, property));
                data = answer.ParseData.Double2DArray.ToArray();
            }));
            
			return data;
		}

        public static double[][] evalMatrix(X x, string[] exprs, string property)
        {
            double[][] data = null;

            x.Player.Execute(new Action(() =>
            {
                var answer = x.MainWindow.CommandManager.RunAndWait(new ParseCommand(ParseCommand.ReturnType.DOUBLEMATRIX, exprs, property));
                data = answer.ParseData.Double2DArray.ToArray();
            }));

            return data;
        }

        public static Complex[][] evalComplexMatrix(X x, string[][] exprs)
		{
			double[][] re = null;
			double[][] im = null;
			
            x.Player.Execute(new Action(() =>
            {
                var answer = x.MainWindow.CommandManager.RunAndWait(new ParseCommand(ParseCommand.ReturnType.COMPLEXMATRIX, exprs));
                re = answer.ParseData.ComplexRe2DArray.ToArray();
                im = answer.ParseData.ComplexIm2DArray.ToArray();
            }));

			return GetComplex2DArray(re, im);
		}

		/// <summary>
		/// Pairs re[i][j] with im[i][j], taking the row count and row lengths from re, so im must
		/// have at least the same shape or indexing throws. Example: re {{1,2}} and im {{3,4}} give
		/// {{1+3i, 2+4i}}.
		/// </summary>
		private static Complex[][] GetComplex2DArray(double[][] re, double[][] im)
		{
			Complex[][] exprs = new Complex[re.Length][];
			for (int i = 0; i < re.Length; i++)
			{
				exprs[i] = new Complex[re[i].Length];
				for (int j = 0; j < exprs[i].Length; j++)
				{
					exprs[i][j] = new Complex(re[i][j], im[i][j]);
				}
			}
			return exprs;
		}
    }
}
