/*
 * Checks the loaded data tables: a role row's members filled from its columns, rows of two tables
 * found by id along with their table type, and a count written under id 2 read back both directly
 * and through chapter 1's chapterMoney.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void RowsFillMembersAsTheRecordClassesSay()
    {
        TestWorld.Start();
        var role = UDataManager.Find<UDataRole>().Single(r => r.id == 1001);
        Assert.Equal(new[] { 2001, 2002 }, role.skillBox);
        Assert.Equal(5f, role.attack);
        Assert.Equal(2f, role.attackInc);
        // The template row carries a column that no member takes.
        Assert.Contains(UDataManager.Find<UDataFood>(), f => f.id == 9000);
    }

    [Fact]
    public void RowsOfAnyTableAreFoundById()
    {
        TestWorld.Start();
        var level = UDataManager.GetValueById(11001);
        Assert.Equal(UDataType.UDataLevel, UDataUtils.GetDataType(level));
        Assert.Equal(UDataType.UDataShop, UDataUtils.GetDataType(UDataManager.GetValueById(5004)));
    }

    [Fact]
    public void CoinBalanceIsReadWhereItIsWritten()
    {
        TestWorld.Start();
        DataManager.setCount(2, 120);
        Assert.Equal(120, DataManager.getCount(2));
        // This holds only while chapter 1's chapterMoney resolves to id 2, the id written above.
        Assert.Equal(120, DataManager.getCount(DataManagerLevel.GetChapterDataById(1).chapterMoney));
    }
}
