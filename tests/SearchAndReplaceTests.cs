using SearchAndReplace;
using Xunit;

namespace Tests
{
    public class SearchAndReplaceTests
    {
        [Fact]
        public void StringHelpersCutAndRevert()
        {
            Assert.Equal("abc", "abcdef".Left(3));
            Assert.Equal("def", "abcdef".Right(3));
            Assert.Equal("fedcba", "abcdef".Revert());
        }
    }
}
