/*
 * Base class for an editable row that tracks an ID, a date, an enabled flag, a deletion mark, a
 * dirty flag and a parent reference. An ID of long.MinValue marks a new row, and a new row cannot
 * be marked deleted. Setters raise the dirty flag only when a value actually changes, and CopyTo
 * and Clone carry every field across, including the dirty state.
 */
using System;

namespace HTTPSFileUtility
{
    public class MyDataRow
    {
        public bool is_dirty;
        private DateTime date;
        private long id;
        private int action_enabled;
        private bool is_marked_for_deletion;
        private object _parent = null;

        public MyDataRow()
        {
            is_dirty = true;
            is_marked_for_deletion = false;
            id = long.MinValue;
            // Both assignments go through the setters: the flag moves from 0 to 1 and the date
            // changes, so a new row starts dirty.
            ENABLED = true;
            DATE = DateTime.Now;
        }
        public bool IS_DELETED
        {
            get { return is_marked_for_deletion; }
            set
            {
                // A row whose ID is still long.MinValue ignores a request to mark it deleted, but
                // clearing the mark always applies.
                if (IS_NEW && value) { return; }
                is_marked_for_deletion = value;
            }
        }
        public bool IS_NEW
        {
            get { return id == long.MinValue; }
        }
        public long ID
        {
            get { return id; }
            set { id = value; }
        }
        public bool IS_DIRTY
        {
            get { return is_dirty; }
            set { is_dirty = value; }
        }
        public DateTime DATE
        {
            get
            {
                return date;
            }
            set
            {
                if (date.Ticks != value.Ticks)
                {
                    is_dirty = true;
                }
                date = value;
            }
        }
        public bool ENABLED
        {
            get
            {
                return action_enabled > 0;
            }
            set
            {
                int flag = value ? 1 : 0; if (action_enabled != flag) { action_enabled = flag; is_dirty = true; }
            }
        }
        public int ENABLED_FLAG
        {
            get
            {
                return action_enabled;
            }
            set
            {
                // Any positive value counts as enabled and is stored as 1, so setting 5 reads back
                // as 1; zero or a negative value stores 0.
                ENABLED = value > 0;
            }
        }
        public string ENABLED_DISPLAY
        {
            get
            {
                return ENABLED ? "Yes" : "No";
            }

            set
            {
                // This is a case-insensitive substring test, so "yes", "True" and "not true" all
                // enable the row and any other text disables it.
                if (value.ToUpper().Contains("YES") || value.ToUpper().Contains("TRUE")) { ENABLED = true; } else { ENABLED = false; }
            }
        }
        public object PARENT
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public void CopyTo(MyDataRow NewDataRow)
        {
            NewDataRow.DATE = this.DATE;
            NewDataRow.ENABLED = this.ENABLED;
            NewDataRow.ID = this.ID;
            // ID is copied before IS_DELETED so that the target's new-row check sees the source
            // ID. IS_DIRTY is copied last so that it overwrites any dirty flag raised by the DATE
            // and ENABLED setters.
            NewDataRow.IS_DELETED = this.IS_DELETED;
            NewDataRow.IS_DIRTY = this.IS_DIRTY;
            NewDataRow.PARENT = this.PARENT;
        }
        public virtual MyDataRow Clone()
        {
            MyDataRow NewRow = new MyDataRow();
            this.CopyTo(NewRow);
            return NewRow;
        }
    }
}
