using System.Linq;
using UnityEngine;
using Xunit;

public class PoPongRulesTests
{
    // A full board, each block coloured by its column, keeping only the cells below index `keep`.
    static Block[] Board(int keep)
    {
        BlockGenerator gen = Pong.Gen;
        while (BlockGenerator.emptyCellList.Count > 0) gen.generate(true);
        Block[] all = Pong.Cells.Cast<Block>().ToArray();
        foreach (Block b in all)
        {
            b.typeId = b.cellPos % BlockGenerator.COL;
            if (b.cellPos >= keep) gen.remove(b);
        }
        return all;
    }

    [Fact]
    public void StageIsClearOnlyWithSixtyPercentOfCellsEmptyAndNoEmptyCellToPop()
    {
        Pong.Start();
        Board(36);
        Assert.False(Pong.Gen.isOnClearCondition()); // 52 of 88 empty, nothing pops
        Pong.Start();
        Block[] blocks = Board(35);
        Assert.True(Pong.Gen.isOnClearCondition()); // 53 empty, nothing pops
        blocks[34].typeId = 5; // cell (4,5) now sees colour 5 left and below
        Assert.True(Pong.Gen.isPopable(4, 5));
        Assert.False(Pong.Gen.isOnClearCondition());
    }

    [Fact]
    public void CellIndexIsRowTimesEightPlusColumnOnTheBoard()
    {
        Pong.Start();
        BlockGenerator gen = Pong.Gen;
        foreach (var (row, col) in new[] { (0, 0), (0, 7), (10, 0) })
        {
            Vector2 centre = new Vector2(-5.145f + 1.47f * col, -7.27f + 1.47f * row);
            Assert.Equal(row * 8 + col, gen.indexOfNearestCell(centre + new Vector2(0.6f, -0.5f)));
        }
        Assert.Equal(-1, gen.indexOfNearestCell(new Vector2(6.2f, 0.08f)));

        // The ring around a cell (SameColorPop's search) holds its eight neighbours, off-board ones left out.
        Board(88);
        Assert.Equal(new[] { 0, 2, 8, 9, 10 }, gen.getAroundBlock(1, 1).Where(b => b != null).Select(b => b.cellPos).OrderBy(i => i));
    }
}
