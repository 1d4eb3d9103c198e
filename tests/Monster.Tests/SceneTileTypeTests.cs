using System;
using Monster.Scene;
using Xunit;

namespace Monster.Tests
{
    /// <summary>
    /// TileType as the level's tileset reader parses it (Enum.Parse of the upper-cased type) and as
    /// the look generator indexes its 134 sheets by value.
    /// </summary>
    public class SceneTileTypeTests
    {
        [Fact]
        public void TilesetTypeNameParsesToItsKind()
        {
            Assert.Equal(TileType.WATER_BLOCK, (TileType)Enum.Parse(typeof(TileType), "water_block".ToUpperInvariant()));
        }

        [Fact]
        public void AddedKindsKeepTheGeneratorRangeAndPipeLimits()
        {
            // The generator cache holds 134 sheets and the pipe kinds span 51..62 (TileTypeLimits).
            Assert.Equal(134, (int)TileType.MAX);
            Assert.Equal(51, (int)TileType.PIPES_LR);
            Assert.Equal(62, (int)TileType.PIPES_ENDING);
            Assert.True(TileType.GROUND > TileType.MAX && TileType.GROUND_FILTH_5 > TileType.GROUND);
        }
    }
}
