/*
 * Checks Authentication.has_expired at two points: 3601 seconds after retrieval with expires_in
 * "3600" it is true, and after 60 seconds it is false.
 */
using CustomerPortal.Application.Shared.Jira;

namespace CustomerPortal.Application.Shared.Tests
{
    public class AuthenticationTests
    {
        [Fact]
        public void HasExpiredOnceExpiresInSecondsHavePassed()
        {
            var now = DateTime.UtcNow;

            Assert.True(new Authentication { retrieved_at = now.AddSeconds(-3601), expires_in = "3600" }.has_expired);
            Assert.False(new Authentication { retrieved_at = now.AddSeconds(-60), expires_in = "3600" }.has_expired);
        }
    }
}
