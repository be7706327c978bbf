/*
 * Tests the stream, Base64, enum description and name helpers in FileExtensions.
 */
using System.ComponentModel;
using System.Text;
using CustomerPortal.Application.Shared.Extensions;

namespace CustomerPortal.Application.Shared.Tests
{
    public class FileExtensionsTests
    {
        /// <summary>
        /// Bug carries a Description attribute and Task has none, so both the found and the missing
        /// case are covered.
        /// </summary>
        public enum Kind
        {
            [Description("Bug report")]
            Bug,
            Task
        }

        [Fact]
        public async Task ReadsStreamsAndEncodesBase64()
        {
            var bytes = Encoding.UTF8.GetBytes("Hej då");

            Assert.Equal(bytes, await new MemoryStream(bytes).ReadFully());
            // The stream overload, the string overload and the byte overload must all give the
            // same Base64, so the string overload matches encoding its UTF-8 bytes.
            Assert.Equal("SGVqIGTDpQ==", await new MemoryStream(bytes).ToBase64());
            Assert.Equal("SGVqIGTDpQ==", FileExtensions.EncodeBase64("Hej då"));
            Assert.Equal("SGVqIGTDpQ==", FileExtensions.EncodeBase64(bytes));
        }

        [Fact]
        public void ReadsEnumDescriptionsAndNormalizesNames()
        {
            Assert.Equal("Bug report", Kind.Bug.GetDescription());
            Assert.Null(Kind.Task.GetDescription());
            // 42 is not a defined Kind member, and it also gets null instead of an exception.
            Assert.Null(((Kind)42).GetDescription());
            // Spaces become underscores and letters become uppercase.
            Assert.Equal("IN_REVIEW_NOW", "In review now".NormalizeName());
        }
    }
}
