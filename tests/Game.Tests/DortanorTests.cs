/*
 * Checks that DortanorEasyPool returns hidden items last-hidden-first and calls its factory only
 * when nothing is hidden, so the third new item is named item3.
 */
using Dortanor.Aid;
using UnityEngine;
using Xunit;

public class DortanorTests
{
    [Fact]
    public void PoolHandsBackWhatWasHiddenLastInFirstOut()
    {
        int made = 0;
        var pool = new DortanorEasyPool<GameObject>(() => new GameObject("item" + ++made));
        var first = pool.ShowItem();
        var second = pool.ShowItem();
        pool.HideItem(first);
        pool.HideItem(second);
        Assert.Same(second, pool.ShowItem());
        Assert.Same(first, pool.ShowItem());
        Assert.Equal("item3", pool.ShowItem().name);
    }
}
