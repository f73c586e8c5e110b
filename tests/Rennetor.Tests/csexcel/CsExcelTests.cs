/*
 * Calls the native entry points of CsExcel with pinned strings where no spreadsheet application is
 * present. Queries give 0 or empty, the open calls return 1, and no error text is kept.
 */
using Xunit;

namespace Rennetor.Tests.CsExcelTests
{
    /// <summary>The native Excel entry points on a machine without Excel.</summary>
    public unsafe class CsExcelTests
    {
        [Fact]
        public void WithoutExcelNothingOpensAndNoErrorIsKept()
        {
            fixed (char* version = "version", book = "book.xlsx", name = "name")
            {
                Assert.Equal(0, CsExcel.queryFeatureVersion(version));
                Assert.Equal(1, CsExcel.openwrite(book, 1));
                Assert.Equal(1, CsExcel.openread(book));
                Assert.Equal("", new string(CsExcel.getLastError()));
                Assert.Equal("", new string(CsExcel.queryFeatureType(name)));
            }
        }
    }
}
