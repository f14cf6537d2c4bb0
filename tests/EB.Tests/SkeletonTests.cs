using System.Net;
using Xunit;

namespace EB.Tests
{
    public class SkeletonTests
    {
        [Fact]
        public async Task CanNotBookingPageIsServedByItsClass()
        {
            var page = await new Site().Get("user/Booking/CanNotBooking.aspx");
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.Contains("__VIEWSTATE", page.Body);
            Assert.Contains("没有可以预订的会议室", page.Body);
        }
    }
}
