/*
 * Checks how MyDataRow tracks its own state: a new row starts new, dirty and enabled, and only an
 * actual change to a value marks it dirty again. The enabled state can be read and set as a flag
 * number, a Yes/No text or a boolean, and Clone carries all of it over to the copy.
 */
using HTTPSFileUtility;
using Xunit;

namespace Tests
{
    public class MyDataRowTests
    {
        [Fact]
        public void NewRowIsDirtyAndCannotBeDeleted()
        {
            MyDataRow row = new MyDataRow();
            Assert.True(row.IS_NEW && row.IS_DIRTY && row.ENABLED);
            // Deleting is refused while ID has not been set; the same assignment takes effect once
            // ID is 7.
            row.IS_DELETED = true;
            Assert.False(row.IS_DELETED);
            row.ID = 7;
            row.IS_DELETED = true;
            Assert.True(row.IS_DELETED);
        }

        [Fact]
        public void OnlyRealChangesMarkTheRowDirty()
        {
            MyDataRow row = new MyDataRow();
            // Cleared by hand so the next assignments, which keep their current values, can be
            // seen to leave it clear.
            row.IS_DIRTY = false;
            row.DATE = row.DATE;
            row.ENABLED = true;
            Assert.False(row.IS_DIRTY);
            // Any negative flag reads as disabled ("No"), and 5 is stored as 1.
            row.ENABLED_FLAG = -3;
            Assert.True(row.IS_DIRTY);
            Assert.Equal("No", row.ENABLED_DISPLAY);
            row.ENABLED_FLAG = 5;
            Assert.Equal(1, row.ENABLED_FLAG);
            // "no" disables the row and "yes please" enables it.
            row.ENABLED_DISPLAY = "no";
            Assert.False(row.ENABLED);
            row.ENABLED_DISPLAY = "yes please";
            Assert.True(row.ENABLED);
        }

        [Fact]
        public void CloneCopiesStateWithTheDirtyFlagLast()
        {
            MyDataRow row = new MyDataRow { ID = 3, PARENT = "parent", ENABLED = false };
            row.DATE = row.DATE.AddDays(-1);
            row.IS_DELETED = true;
            // Cleared last, because the setters above can mark the row dirty; the copy must read
            // clean as well, so Clone has to restore the flag after copying the other values.
            row.IS_DIRTY = false;
            MyDataRow copy = row.Clone();
            Assert.Equal(row.DATE, copy.DATE);
            Assert.Equal(3, copy.ID);
            Assert.Equal("parent", copy.PARENT);
            Assert.True(copy.IS_DELETED);
            Assert.False(copy.ENABLED || copy.IS_DIRTY);
        }
    }
}
