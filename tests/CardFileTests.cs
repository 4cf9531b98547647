/*
 * The card file as JSONReader reads it: the starting deck and the shop deck, from any folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CardFileTests
{
    [Fact]
    public void StartingDeckAndShopDeckComeFromTheCardFile()
    {
        JSONReader reader = new GameObject("Reader").AddComponent<JSONReader>();

        Cards start = reader.BuildPlayerDeck();
        Assert.Equal(new[] { 1, 2, 2, 2, 2, 2, 2, 3, 3, 4 }, start.cards.Select(c => c.id).OrderBy(id => id));

        Cards shop = reader.BuildDeck();
        Assert.True(shop.cards.Count >= 6);
        Assert.DoesNotContain(shop.cards, c => c.id >= 1 && c.id <= 5);

        // A built game is started from any folder.
        string folder = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(Path.GetTempPath());
        try
        {
            Assert.Equal(10, reader.BuildPlayerDeck().cards.Count);
        }
        finally
        {
            Directory.SetCurrentDirectory(folder);
        }
    }
}
