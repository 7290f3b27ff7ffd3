/*
 * Checks that Json.NET fills a NhattaoUser from JSON whose data member holds scalars, an array of
 * image objects and a nested address object, with member names matching the snake_case keys.
 */
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class NhattaoUserTests
    {
        [Fact]
        public void AUserRecordKeepsItsData()
        {
            var json = @"{""data"": {""name"": ""Lan"", ""phone"": ""0912345678"", ""has_phone"": true,
                ""images"": [{""id"": 1, ""url"": ""a.jpg""}, {""id"": 2, ""url"": ""b.jpg""}],
                ""showroom_address"": {""city"": ""Hanoi"", ""latitude"": ""21.03""}}}";
            var data = JsonConvert.DeserializeObject<NhattaoUser>(json).data;
            Assert.Equal("Lan", data.name);
            Assert.Equal("0912345678", data.phone);
            Assert.True(data.has_phone);
            // Index 1 is the second image, so its url is b.jpg.
            Assert.Equal("b.jpg", data.images[1].url);
            Assert.Equal("Hanoi", data.showroom_address.city);
        }
    }
}
