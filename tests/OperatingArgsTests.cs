/*
 * Exercises OperatingArgs, which reads a tab-separated saved launch line and writes it back with
 * ToString. It also turns form text into fields, sums up the launch settings in one string and
 * builds process arguments. It keeps a list of running process handles with checked flags and
 * window placement.
 */
using System;
using System.Diagnostics;
using HTTPSFileUtility;
using Xunit;

namespace Tests
{
    public class OperatingArgsTests
    {
        [Fact]
        public void SavedLineReadsBackToTheSameLine()
        {
            // Nine tab-separated fields; within the eighth (addresses) and ninth (parameters),
            // '\b' separates the items.
            string line = "notepad: notes\t/usr/bin/notepad\t2\tTrue\tFalse\t12\t40\thttp://a\bhttp://b\t-x\bmy file";
            Assert.Equal(line, new OperatingArgs(line).ToString());
        }

        [Fact]
        public void ShortEmptyAndBrokenLines()
        {
            // An eight-field line gains an empty ninth field when written back. An empty line
            // yields empty text plus the defaults 1, False, False, 0, 0. Seven fields throw
            // IndexOutOfRangeException, and a non-boolean fourth field throws FormatException.
            Assert.Equal("a\tb\t1\tFalse\tFalse\t0\t0\tu\t", new OperatingArgs("a\tb\t1\tFalse\tFalse\t0\t0\tu").ToString());
            Assert.Equal("\t\t1\tFalse\tFalse\t0\t0\t\t", new OperatingArgs("").ToString());
            Assert.Throws<IndexOutOfRangeException>(() => new OperatingArgs("a\tb\t1\tFalse\tFalse\t0\t0"));
            Assert.Throws<FormatException>(() => new OperatingArgs("a\tb\t1\tyes\tFalse\t0\t0\tu"));
        }

        [Fact]
        public void FormTextBecomesFields()
        {
            OperatingArgs args = new OperatingArgs("");
            args.FILE_PATH = "C:\\Mozilla\\FireFox.exe";
            args.SerializeAddresses(" http://a \r\n\r\n  \r\nhttp://b\tc\r\n");
            args.SerializeParameters("-x\r\n\r\nmy file");
            Assert.Equal("http://a" + Environment.NewLine + "http://b c", args.URL_ADDRESSES);
            Assert.Equal("-x" + Environment.NewLine + "my file", args.PROGRAM_PARAMETERS_FOR_DISPLAY);
            // A typed tab cannot add a field to the saved line.
            Assert.Equal(9, args.ToString().Split('\t').Length);
            Assert.True(args.ENABLE_TEXT_ADDRESS);
            // A leading minus is dropped ("-12" reads "12"), and text that is not a number is
            // stored as empty.
            args.XPOSITION = "-12";
            Assert.Equal("12", args.XPOSITION);
            args.XPOSITION = "twelve";
            Assert.Equal("", args.XPOSITION);
        }

        [Fact]
        public void LaunchModeSummarisesEverySetPart()
        {
            // With nothing set the summary is "None". Each set part adds a comma-separated piece;
            // two addresses give "URL's 2".
            Assert.Equal("None", new OperatingArgs("").LAUNCH_MODE);
            OperatingArgs args = new OperatingArgs("");
            args.LAUNCH_START_UP = true;
            args.MAXIMISE_WINDOW_SIZE = true;
            args.DOCK_WINDOW_MONITOR = 2;
            args.XPOSITION = "10";
            args.YPOSITION = "20";
            args.SerializeAddresses("http://a\r\nhttp://b");
            Assert.Equal("On start-up,Maximise,Screen 2,X = 10%, Y = 20%,URL's 2", args.LAUNCH_MODE);
        }

        [Fact]
        public void StartingAnEntry()
        {
            // PROCESS_NAME is the trimmed text before the colon. A parameter containing a space is
            // quoted and each one is followed by a space, so "a b" and "c" give "\"a b\" c ".
            OperatingArgs args = new OperatingArgs(" notepad : notes\tpath\t1\tFalse\tFalse\t0\t0\tu1\bu2\ta b\bc");
            Assert.Equal("notepad", args.PROCESS_NAME);
            Assert.Equal(new[] { "u1", "u2" }, args.URLS_TO_OPEN);
            Assert.Equal("\"a b\" c ", args.EXECUTING_PARAMETERS_FOR_PROCESS);
            // Setting START_UP_SERVICED has no effect until LAUNCH_START_UP is true.
            args.START_UP_SERVICED = true;
            Assert.False(args.START_UP_SERVICED);
            args.LAUNCH_START_UP = true;
            Assert.True(args.START_UP_SERVICED);
        }

        [Fact]
        public void TracksRunningInstances()
        {
            OperatingArgs args = new OperatingArgs("");
            Process self = Process.GetCurrentProcess();
            // Adding the same process twice keeps the single original entry. CopyWindowHandles
            // shares these same handle objects rather than copying them, and a second remove of
            // the same ID returns false.
            args.AddWindowHandle(self);
            OperatingArgs.PROCESS_ID_ARGS handle = args.PROCESS_HANDLES[0];
            args.AddWindowHandle(self);
            Assert.Same(handle, Assert.Single(args.PROCESS_HANDLES));
            handle.HAS_BEEN_CHECKED = true;
            Assert.False(args.CONTAINS_UNCHECKED_PROCESSES);
            args.SetAllUnchecked();
            Assert.True(args.CONTAINS_UNCHECKED_PROCESSES);

            OperatingArgs copy = new OperatingArgs("");
            copy.CopyWindowHandles(args);
            Assert.Same(handle, Assert.Single(copy.PROCESS_HANDLES));
            Assert.True(args.RemoveWindowHandle(handle.PROCESS_ID));
            Assert.False(args.RemoveWindowHandle(handle.PROCESS_ID));
            Assert.Empty(args.PROCESS_HANDLES);

            // Setting the starting (0, 0) again leaves it false; a move to (0, 5) sets it, and
            // moving back does not clear it.
            handle.SetPlacement(0, 0);
            Assert.False(handle.CO_ORDINATES_CHANGED);
            handle.SetPlacement(0, 5);
            handle.SetPlacement(0, 0);
            Assert.True(handle.CO_ORDINATES_CHANGED);
        }
    }
}
