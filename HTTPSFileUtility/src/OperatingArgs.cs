/*
 * Holds one launch entry: an application label, an executable path, a monitor number, start-up and
 * maximise switches, a window position in percent, URLs and program parameters. ToString writes
 * these as one tab-separated record, and the string constructor reads that record back in the same
 * field order. Multi-line URL and parameter text is stored as one string joined by a backspace
 * character. The entry also keeps the processes started for it, keyed by process ID plus start
 * time. Their check flags are cleared by SetAllUnchecked, and CONTAINS_UNCHECKED_PROCESSES reports
 * whether any flag is still unset.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace HTTPSFileUtility
{
    public class OperatingArgs : MyDataRow
    {
        /// <summary>
        /// The backspace joins the lines inside one field, and the tab separates the fields.
        /// Serialize*, ToString and the constructor all rely on neither character appearing inside
        /// a field's own text.
        /// </summary>
        public const string URL_Delimiter = "\b";
        public const string MAIN_Delimiter = "\t";
        /// <summary>
        /// Maps a key made of the process ID and start ticks to the entry for that process. Keys
        /// are unique, and values come out in key order.
        /// </summary>
        private SortedList<String, PROCESS_ID_ARGS> process_handles;

        /// <summary>
        /// A null or empty string keeps the defaults. Otherwise the record needs at least 8 fields;
        /// with fewer, indexing throws, and a malformed number or boolean makes Parse throw.
        /// </summary>
        public OperatingArgs(String DeserializeString)
        {
            if (DeserializeString != null && DeserializeString.Length > 0)
            {
                string[] data = DeserializeString.Split(MAIN_Delimiter.ToCharArray());
                APPLICATION = data[0];
                FILE_PATH = data[1];
                selected_monitor = int.Parse(data[2]);
                launch_on_start_up = bool.Parse(data[3]);
                maximise_on_window = bool.Parse(data[4]);
                window_pos_X = double.Parse(data[5]);
                window_pos_Y = double.Parse(data[6]);
                addresses_to_open = data[7];
                // ToString always writes 9 fields, so a saved record always supplies parameters,
                // even if empty; an 8-field record leaves them at "".
                if (data.Length == 9)
                {
                    parameters_for_program = data[8];
                }
            }
            process_handles = new SortedList<string, PROCESS_ID_ARGS>(10);
        }
        /// <summary>
        /// These initializers run before the constructor body, so their defaults are replaced by
        /// any parsed values even though they are declared below it.
        /// </summary>
        private String application = "";
        private String file_path = "";
        private bool launch_on_start_up = false;
        private bool maximise_on_window = false;
        private int selected_monitor = 1;
        private String addresses_to_open = "";
        private double window_pos_X = 0.00;
        private double window_pos_Y = 0.00;
        private bool is_running = false;
        private String parameters_for_program = "";
        private bool start_up_ready = true;
        /// <summary>
        /// Reads false whenever launch-on-start-up is off. Otherwise it returns the stored flag,
        /// which starts as true.
        /// </summary>
        public bool START_UP_SERVICED
        {
            get
            {
                if (!this.launch_on_start_up)
                    return false;
                return start_up_ready;
            }
            set { start_up_ready = value; }
        }
        public String PROCESS_NAME
        {
            // Returns the text before the first colon, trimmed, so "Editor : notes" gives
            // "Editor". An empty APPLICATION or one made only of colons leaves no entries, and
            // indexing [0] then throws.
            get { return (APPLICATION.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))[0].Trim(); }
        }
        public void SetAllUnchecked()
        {
            // The array is a copy, but its elements are the stored objects, so clearing the flags
            // here changes the entries in the list.
            PROCESS_ID_ARGS[] Args = PROCESS_HANDLES;
            for (int i = 0; i < Args.Length; i++)
            {
                Args[i].HAS_BEEN_CHECKED = false;
            }
        }
        public void AddWindowHandle(System.Diagnostics.Process PROCESS)
        {
            PROCESS_ID_ARGS id = new PROCESS_ID_ARGS(PROCESS);
            // Including start ticks in the key means a reused process ID from a new process gets
            // its own entry. A known entry only has its window handle refreshed and keeps its
            // check flag and coordinates.
            if (process_handles.ContainsKey(id.PROCESS_ID))
            {
                process_handles[id.PROCESS_ID].WINDOW_HANDLE = PROCESS.MainWindowHandle;
            }
            else
                process_handles.Add(id.PROCESS_ID, id);
        }
        public void CopyWindowHandles(OperatingArgs Args)
        {
            ClearWindowHandles();
            for (int i = 0; i < Args.process_handles.Count; i++)
            {
                // The same PROCESS_ID_ARGS objects are added, so both instances share them, and
                // changes made through one are visible through the other.
                process_handles.Add(Args.process_handles.Keys[i], Args.process_handles[Args.process_handles.Keys[i]]);
            }
        }
        public String APPLICATION { get { return application; } set { application = value; is_dirty = true; } }
        private void ClearWindowHandles()
        {
            process_handles.Clear();
        }
        public Boolean RemoveWindowHandle(String PROCESS_ID)
        {
            if (process_handles.ContainsKey(PROCESS_ID))
            {
                process_handles.Remove(PROCESS_ID);
                return true;
            }
            return false;
        }
        public PROCESS_ID_ARGS[] PROCESS_HANDLES
        {
            get
            {
                // Returns a new array in key order on each call. Resizing it does not affect the
                // list, but changing its elements does.
                PROCESS_ID_ARGS[] Args = new PROCESS_ID_ARGS[process_handles.Count];
                process_handles.Values.CopyTo(Args, 0);
                return Args;
            }
        }
        public String FILE_PATH { get { return file_path ?? ""; } set { file_path = value; is_dirty = true; } }
        /// <summary>
        /// Builds a comma-joined summary. For example, start-up on, monitor 2, X 10, Y 20 and two
        /// URLs give "On start-up,Screen 2,X = 10%, Y = 20%,URL's 2"; with nothing set it returns
        /// "None".
        /// </summary>
        public String LAUNCH_MODE
        {
            get
            {
                StringBuilder OUTPUT = new StringBuilder(1000);
                if (this.launch_on_start_up)
                {
                    OUTPUT.Append("On start-up");
                }
                if (this.maximise_on_window)
                {
                    if (OUTPUT.Length > 0)
                        OUTPUT.Append(",");
                    OUTPUT.Append("Maximise");
                }
                if (selected_monitor > 1)
                {
                    if (OUTPUT.Length > 0)
                        OUTPUT.Append(",");
                    OUTPUT.Append("Screen " + selected_monitor);
                }
                // The position is shown only when both coordinates are positive and a monitor
                // other than the first is chosen.
                if (window_pos_X > 0 && window_pos_Y > 0
                    && selected_monitor > 1)
                {
                    if (OUTPUT.Length > 0)
                        OUTPUT.Append(",");
                    OUTPUT.Append("X = " + window_pos_X + "%");
                    OUTPUT.Append(",");
                    OUTPUT.Append(" Y = " + window_pos_Y + "%");
                }
                if (addresses_to_open.Length > 0)
                {
                    if (OUTPUT.Length > 0)
                        OUTPUT.Append(",");
                    OUTPUT.Append("URL's " + GetURLCount());
                }
                if (OUTPUT.Length > 0)
                {
                    return OUTPUT.ToString();
                }
                return "None";
            }
        }
        private int GetURLCount()
        {
            // Counts the non-empty segments, so stray delimiters are not counted as URLs.
            return addresses_to_open.Split(URL_Delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length;
        }
        public void SerializeAddresses(String Addresses)
        {
            // Tabs become spaces so the stored text cannot split the tab-separated record.
            Addresses = Addresses.Replace(OperatingArgs.MAIN_Delimiter, " ");
            // Splitting on CR and LF separately with empties removed treats "\r\n" as a single
            // break.
            String[] lines = Addresses.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            addresses_to_open = "";
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length > 0)
                {
                    addresses_to_open += lines[i].Trim();
                }
                // A delimiter is added only when the next line has text. For example, "a.com", "
                // ", "b.com" gives "a.com", nothing for the blank line, then the delimiter before
                // "b.com", producing "a.com\bb.com".
                if (i + 1 < lines.Length)
                {
                    if (lines[i + 1].Trim().Length > 0) addresses_to_open += OperatingArgs.URL_Delimiter;
                }
            }
        }
        /// <summary>
        /// Uses the same algorithm as SerializeAddresses and the same backspace delimiter, applied
        /// to the program parameters.
        /// </summary>
        public void SerializeParameters(String Parameters)
        {
            Parameters = Parameters.Replace(OperatingArgs.MAIN_Delimiter, " ");
            String[] lines = Parameters.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            parameters_for_program = "";
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length > 0)
                {
                    parameters_for_program += lines[i].Trim();
                }
                if (i + 1 < lines.Length)
                {
                    if (lines[i + 1].Trim().Length > 0) parameters_for_program += OperatingArgs.URL_Delimiter;
                }
            }
        }
        public Boolean IS_RUNNING { get { return is_running; } set { is_running = value; } }
        
        /// <summary>
        /// Returns false for an empty list and true as soon as any entry's flag is unset.
        /// </summary>
        public Boolean CONTAINS_UNCHECKED_PROCESSES
        {
            get
            {

                PROCESS_ID_ARGS[] args = PROCESS_HANDLES;
                for (int i = 0; i < args.Length; i++)
                {
                    if (!args[i].HAS_BEEN_CHECKED)
                        return true;
                }
                return false;
            }
        }
        public string URL_ADDRESSES
        {
            get
            {
                // Turns the stored URLs back into one line per URL, so the text can be passed
                // through SerializeAddresses again.
                return addresses_to_open.Replace(URL_Delimiter, Environment.NewLine);
            }
        }
        public string PROGRAM_PARAMETERS_FOR_DISPLAY
        {
            get
            {
                return parameters_for_program.Replace(URL_Delimiter, Environment.NewLine);
            }
        }
        public string[] URLS_TO_OPEN
        {
            get
            {
                return addresses_to_open.Split(URL_Delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            }
        }
        /// <summary>
        /// Each parameter is trimmed and quoted if it contains a space, and every one is followed
        /// by a space. For example, "-a" and "my file" give -a "my file" with a trailing space.
        /// </summary>
        public string EXECUTING_PARAMETERS_FOR_PROCESS
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder(1000);
                String[] PARAMETERS = parameters_for_program.Split(URL_Delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < PARAMETERS.Length; i++)
                {
                    String parameter = PARAMETERS[i].Trim();
                    if (parameter.Contains(" "))
                    {
                        parameter = "\"" + parameter + "\"";
                    }
                    strBuilder.Append(parameter);
                    strBuilder.Append(" ");
                }
                return strBuilder.ToString();
            }
        }
        public Boolean ENABLE_TEXT_ADDRESS
        {
            get
            {
                // Compares against the lower-cased path, so the match ignores case.
                return FILE_PATH.ToLower().Contains("firefox.exe");
            }
        }
        public String XPOSITION
        {
            get
            {
                // Zero or a negative value reads as an empty string, so no position is shown.
                if (window_pos_X <= 0)
                {
                    return "";
                }
                return window_pos_X + "";
            }
            set
            {
                double position = 0.00;
                
                    try
                    {
                        // Negative input is stored as positive, so "-12.5" becomes 12.5.
                        // Unparsable or null text throws inside the try and stores 0.
                        position = Math.Abs(double.Parse(value));
                    }
                    catch { position = 0.0000; }
                
                window_pos_X = position;
            }
        }
        public String YPOSITION
        {
            get
            {
                if (window_pos_Y <= 0)
                {
                    return "";
                }
                return window_pos_Y + "";
            }
            set
            {
                double position = 0.00;
                    try
                    {
                        position = Math.Abs(double.Parse(value ?? ""));
                    }
                    catch { position = 0.0000; }
                
                window_pos_Y = position;
            }
        }
       
        /// <summary>
        /// Writes the 9 fields in the order the constructor reads them. Tabs in the application and
        /// path are replaced with spaces so they cannot shift the fields.
        /// </summary>
        public override string ToString()
        {
            StringBuilder SB = new StringBuilder(1000);
            SB.Append(APPLICATION.Replace(OperatingArgs.MAIN_Delimiter, " "));
            SB.Append(OperatingArgs.MAIN_Delimiter);
            SB.Append(FILE_PATH.Replace(OperatingArgs.MAIN_Delimiter, " "));
            SB.Append(OperatingArgs.MAIN_Delimiter);
            SB.Append(selected_monitor);
            SB.Append(OperatingArgs.MAIN_Delimiter);
            SB.Append(launch_on_start_up);
            SB.Append(OperatingArgs.MAIN_Delimiter);
            SB.Append(maximise_on_window);
            SB.Append(OperatingArgs.MAIN_Delimiter);
            SB.Append(window_pos_X);
            SB.Append(OperatingArgs.MAIN_Delimiter);
            SB.Append(window_pos_Y);
            SB.Append(OperatingArgs.MAIN_Delimiter);
            SB.Append(addresses_to_open ?? "");
            SB.Append(OperatingArgs.MAIN_Delimiter);
            SB.Append(parameters_for_program ?? "");
            return SB.ToString();
        }

        public bool LAUNCH_START_UP { get { return this.launch_on_start_up; } set { this.launch_on_start_up = value; } }

        public bool MAXIMISE_WINDOW_SIZE { get { return maximise_on_window; } set { maximise_on_window = value; } }

        
        public int DOCK_WINDOW_MONITOR { get { return selected_monitor; } set { selected_monitor = value; } }
        /// <summary>
        /// One tracked process: its ID as a string key with start ticks appended, the same ID as
        /// UInt32, its main window handle, a check flag and last placement coordinates.
        /// </summary>
        public class PROCESS_ID_ARGS
        {
            private String process_id = "";
            public IntPtr WINDOW_HANDLE;
            public UInt32 UINT_PROCESS_ID;
            public Boolean HAS_BEEN_CHECKED = false;
            public PROCESS_ID_ARGS(System.Diagnostics.Process PROCESS)
            {
                HAS_BEEN_CHECKED = false;
                UINT_PROCESS_ID = UInt32.Parse(PROCESS.Id + "");
                // For example, process 42 started at tick 1000 gets the key "42_1000".
                process_id = PROCESS.Id + "_" + PROCESS.StartTime.Ticks;
                WINDOW_HANDLE = PROCESS.MainWindowHandle;
            }
            //Co-ordinates
            private Boolean co_ordinates_changed = false;
            public Boolean CO_ORDINATES_CHANGED { get { return co_ordinates_changed; } }
            /// <summary>
            /// Stores both coordinates and sets the changed flag if either differs, so calling (0,
            /// 5) on a new entry sets it. Nothing in this class clears the flag again.
            /// </summary>
            public void SetPlacement(double XCord, double YCord)
            {
                if (this.XCord != XCord)
                {
                    co_ordinates_changed = true;
                }
                this.XCord = XCord;
                if (this.YCord != YCord)
                {
                    co_ordinates_changed = true;
                }

                this.YCord = YCord;
            }
            private double XCord = 0.00;
            private double YCord = 0.00;
            public double XCORD { get { return XCord; } }
            public double YCORD { get { return YCord; } }

            public String PROCESS_ID { get { return process_id; } }
        }
    }

}
