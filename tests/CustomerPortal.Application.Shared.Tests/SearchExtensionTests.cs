/*
 * Tests the IQueryable Search extension, which filters items whose string at any of the given
 * property paths contains the term, ignoring case.
 */
using CustomerPortal.Application.Shared.Extensions;

namespace CustomerPortal.Application.Shared.Tests
{
    public class SearchExtensionTests
    {
        public class Owner
        {
            public string Email { get; set; } = "";
        }

        public class Item
        {
            public string Name { get; set; } = "";
            public Owner Owner { get; set; } = new();
        }

        /// <summary>
        /// Beta's name does not contain "alpha" but its owner's email does, so the test checks the
        /// nested path "Owner.Email".
        /// </summary>
        private static readonly IQueryable<Item> Items = new[]
        {
            new Item { Name = "Alpha", Owner = new Owner { Email = "x@portal.example" } },
            new Item { Name = "Beta", Owner = new Owner { Email = "ALPHA@portal.example" } },
            new Item { Name = "Gamma", Owner = new Owner { Email = "z@portal.example" } },
        }.AsQueryable();

        [Fact]
        public void MatchesAnyPathIgnoringCase()
        {
            // "aLpHa" matches Alpha through Name and Beta through "ALPHA@…" in Owner.Email, Gamma
            // matches neither, and source order is kept.
            var names = Items.Search(new[] { "Name", "Owner.Email" }, "aLpHa").Select(i => i.Name);

            Assert.Equal(new[] { "Alpha", "Beta" }, names);
        }

        [Fact]
        public void BlankTermLeavesTheQueryAsItIs()
        {
            // A whitespace-only term returns the very same query instance, not a filtered copy.
            Assert.Same(Items, Items.Search(new[] { "Name" }, "  "));
        }
    }
}
