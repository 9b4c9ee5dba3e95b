/*
 * Runs the RAID command-line tool named by the path argument, parses its text output and reports
 * the result as a one-line Nagios status with a matching exit code. Main reads key=value
 * arguments, starts the timeout timer and runs one action: callMegacli fetches the tool's output,
 * and a parse method turns it into a static list of string dictionaries. Main then formats those
 * entries and grades them. The shared static state is the three entry lists, the debug flag, the
 * timer and ReturnCode, which can only rise. Every normal end goes through ExitToNagios, which
 * stops the timer, prints a status prefix and terminates the process.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Timers;
namespace check_megaraid_windows
{
	[Microsoft.VisualBasic.CompilerServices.StandardModule]
	sealed class check_megaraid_windows
	{

        //** Global Variables
        // nagios plugin return code
        private static int _returnCode = OK;
        /// <summary>
        /// The setter keeps only the worst status so far, because the codes are ordered OK &lt;
        /// WARNING &lt; CRITICAL &lt; UNKNOWN. For example, setting WARNING (1) and then CRITICAL
        /// (2) gives 2, and a later WARNING leaves it at 2.
        /// </summary>
        private static int ReturnCode
        {
            get { return _returnCode; }
            set
            {
                if (value > _returnCode)
                    _returnCode = value;
            }
        }

        /// <summary>
        /// Printed in the help, usage and version text.
        /// </summary>
        const string AUTHOR = "SydeLin GmbH, Germany";
        const string EMAIL = "info@plugin-vendor.example";
        const string PROGRAMNAME = "check_megaraid_windows";
        const string VERSION = "1.1";

        // nagios return codes
        const int OK = 0;
        /// <summary>
        /// These values are the process exit code Nagios reads, and their numeric order is what the
        /// ReturnCode setter relies on.
        /// </summary>
        const int WARNING = 1;
        const int CRITICAL = 2;
        const int UNKNOWN = 3;

        // plugin variables
        private static string path  = "notSet";
		/// <summary>
		/// Default action when no action= argument is given.
		/// </summary>
		private static string action  = "adapter";
		/// <summary>
		/// Set by any argument starting with "debug"; it adds the raw tool output, parsed keys and
		/// stack traces to standard output.
		/// </summary>
		private static bool debug  = false;

        // timeout variables
        private static Timer _timer;
        /// <summary>
        /// Seconds before pluginTimedout forces an UNKNOWN exit; Main multiplies it by 1000, so 15
        /// becomes a 15000 ms interval.
        /// </summary>
        private static int timeout  = 15;
        /// <summary>
        /// Set by each parser when it reaches the "Exit Code: 0x00" line.
        /// </summary>
        private static bool isComplete  = false;
        private static System.Timers.Timer timer 
        {
            get 
            {
                return _timer;
            }
            // The setter is synchronized and moves the Elapsed handler from the old timer to the
            // new one, so only the current timer can call pluginTimedout.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set 
            {
                if (_timer != null) 
                {
                    _timer.Elapsed -= pluginTimedout;
                }
                _timer = value;
                if (_timer != null) 
                {
                    _timer.Elapsed += pluginTimedout;
                }
            }
        }

        // data storage
        private static LinkedList<Dictionary<string, string>> phyDisks = new LinkedList<Dictionary<string, string>>();
		/// <summary>
		/// Each list holds one dictionary per parsed adapter, virtual drive or disk, keyed by field
		/// label. Parsers only append and nothing clears the lists, so they live for the whole
		/// process.
		/// </summary>
		private static LinkedList<Dictionary<string, string>> logDrives = new LinkedList<Dictionary<string, string>>();
		private static LinkedList<Dictionary<string, string>> adapters = new LinkedList<Dictionary<string, string>>();

		// timeout timer
		static check_megaraid_windows()
		{
			// Assigning through the property attaches pluginTimedout here, before Main sets the
			// interval and enables the timer.
			timer = new System.Timers.Timer();
		}


		// *** Plugin main logic
		[System.STAThread]
		public static void Main(string[] args)
		{

            string[] paramPair;

            // Any exception in the steps below ends as an UNKNOWN result. Examples are an argument
            // without "=", which fails at paramPair[1]; a field key missing from a parsed entry;
            // or a count that is not numeric.
            try
            {
                //** Handle plugin arguments
                foreach (string line in args)
                {
                    // Arguments are matched by lower-cased prefix, and the value is the text after
                    // the first "=", with its case kept. For example, "PATH=C:\tools\MegaCli.exe"
                    // sets path. Because Split cuts at every "=", any text after a second "=" is
                    // dropped.
                    if (line.ToLower().StartsWith("path"))
                    {
                        paramPair = line.Split('=');
                        path = paramPair[1];
                    }

                    if (line.ToLower().StartsWith("action"))
                    {
                        paramPair = line.Split('=');
                        action = paramPair[1];
                    }

                    if (line.ToLower().StartsWith("debug"))
                    {
                        debug = true;
                    }

                    // The version, usage and help branches print and then exit through
                    // ExitToNagios. Any arguments after them are never processed.
                    if (line.ToLower().StartsWith("version"))
                    {
                        PrintVersion();
                    }

                    if (line.ToLower().StartsWith("usage"))
                    {
                        PrintUsage();
                    }

                    if (line.ToLower().StartsWith("help"))
                    {
                        PrintHelp();
                    }

                    // Convert.ToInt32 throws on a non-numeric value, which the outer catch turns
                    // into an UNKNOWN result.
                    if (line.ToLower().StartsWith("timeout="))
                    {
                        paramPair = line.Split('=');
                        timeout = System.Convert.ToInt32(paramPair[1]);
                    }
                }

                // start the timeout timer
                timer.Interval = timeout * 1000;
                // The countdown starts here and covers both the tool call and the parsing. The
                // Elapsed event is raised on a thread-pool thread, so it can end the process while
                // Main is still blocked reading output.
                timer.Enabled = true;

                string output;
                string result;

                // The pattern is not anchored and is case-sensitive, so any value containing one
                // of the three words passes. Work is only chosen by the exact lower-cased
                // comparisons below. If none of them matches, result stays null and the "Nothing
                // found" exit is taken.
                if (!System.Text.RegularExpressions.Regex.IsMatch(action, "(adapter|drives|disks)"))
                {
                    ExitToNagios(UNKNOWN, "Action " + action + " is not supported. Please use apdater, drives or disks");
                }

                //** Get raid stats
                result = null;
                if (action.ToLower().Equals("adapter"))
                {
                    output = callMegacli(path, "-AdpAllInfo -aAll");
                    parseAdpInfo(output);
                    // convert it to a Nagios plugin conformed output 
                    foreach (Dictionary<string, string> adapter in adapters)
                    {
                        // Each adapter adds one segment ending in " - ", and the last three
                        // characters are cut off before exiting. Reading a key that the parser did
                        // not store throws KeyNotFoundException.
                        result = result + string.Format(
                            "{0}: {1}, Firmware: {2}, BBU: {3}, Virtual Drives (Total: {4}, Degraded: {5}, Offline: {6}), Physical Disks (Total: {7}, Critical Disks: {8}, Failed Disks: {9}), Memory Errors (Correctable: {10}, Uncorrectable: {11}) - ",
                            adapter["Name"],
                            adapter["Product Name"],
                            adapter["FW Version"],
                            adapter["BBU"],
                            adapter["Virtual Drives"],
                            adapter["Virtual Drives Degraded"],
                            adapter["Virtual Drives Offline"],
                            adapter["Physical Disks"],
                            adapter["Critical Disks"],
                            adapter["Failed Disks"],
                            adapter["Memory Correctable Errors"],
                            adapter["Memory Uncorrectable Errors"]
                        );

                        // The non-short-circuit "|" evaluates both conversions. A degraded virtual
                        // drive or a critical disk raises the status to WARNING.
                        if (System.Convert.ToDouble(adapter["Virtual Drives Degraded"]) > 0 | System.Convert.ToDouble(adapter["Critical Disks"]) > 0)
                        {
                            ReturnCode = WARNING;
                        }

                        // This check runs after the WARNING check, and ReturnCode never falls. An
                        // adapter that has both degraded and offline drives therefore ends as
                        // CRITICAL.
                        if (System.Convert.ToDouble(adapter["Virtual Drives Offline"]) > 0 | System.Convert.ToDouble(adapter["Failed Disks"]) > 0)
                        {
                            ReturnCode = CRITICAL;
                        }
                    }
                }

                if (action.ToLower().Equals("drives"))
                {
                    output = callMegacli(path, "-LDInfo -Lall -aALL");
                    parseLdInfo(output);
                    // convert it to a Nagios plugin conformed output 
                    foreach (Dictionary<string, string> logDrive in logDrives)
                    {
                        result = result + string.Format("{0}: {1}, Size: {2}, Number of Drives: {3}, State: {4} - ",
                            logDrive["Name"],
                            logDrive["RAID Level"],
                            logDrive["Size"],
                            logDrive["Number Of Drives"],
                            logDrive["State"]
                        );

                        // The comparison is exact and case-sensitive, so any state other than
                        // "Optimal", such as "Degraded", makes the result CRITICAL.
                        if (!logDrive["State"].Equals("Optimal"))
                        {
                            ReturnCode = CRITICAL;
                        }
                    }
                }

                if (action.ToLower().Equals("disks"))
                {
                    output = callMegacli(path, "-PDList -aALL");
                    parsePdList(output);
                    // convert it to a Nagios plugin conformed output 
                    foreach (Dictionary<string, string> disk in phyDisks)
                    {

                        // debug output intended
                        if (debug)
                        {
                            // Dumps every parsed field of the disk before formatting, which helps
                            // find a key that the format line below would miss.
                            foreach (string key in disk.Keys)
                            {
                                Console.WriteLine(key + " -> " + disk[key]);
                            }
                        }

                        result = result + string.Format("Drive: {0}, Errors (Media: {1}, Other: {2}), Predictive Failure Count: {3}, Size: {4}, Firmware state: {5}, Port status: {6}, S.M.A.R.T Alert: {7} - ",
                            disk["Drives position"],
                            disk["Media Error Count"],
                            disk["Other Error Count"],
                            disk["Predictive Failure Count"],
                            disk["Raw Size"],
                            disk["Firmware state"],
                            disk["Port status"],
                            disk["S.M.A.R.T alert"]
                        );

                        // Only media errors affect the status here; the other-error and
                        // predictive-failure counts are reported but not graded.
                        if (System.Convert.ToDouble(disk["Media Error Count"]) > 0)
                        {
                            ReturnCode = WARNING;
                        }

                        // All three values must match exactly for the disk to count as healthy.
                        // For example, a firmware state of "Unconfigured(good), Spun Up" fails the
                        // first test and sets CRITICAL.
                        if (!(disk["Firmware state"].Equals("Online, Spun Up") &
                        disk["S.M.A.R.T alert"].Equals("No") &
                        disk["Port status"].Equals("Active")))
                        {
                            ReturnCode = CRITICAL;
                        }
                    }
                }

                // result is still null if the parser found no entries or if no exact action branch
                // ran.
                if (result == null)
                {
                    ExitToNagios(UNKNOWN, "UNKNOWN: Nothing found to check for action " + action);
                }

                // cut off last " - " characters
                result = result.Substring(0, result.Length - 3);

                // Exits with the worst status found across all entries.
                ExitToNagios(ReturnCode, result);
            }
			catch(Exception ex)
			{
				if (debug)
				{
					Console.WriteLine("Exception: " + ex.StackTrace);
				}

				// Reports only the exception message; the stack trace appears only in debug mode.
				ExitToNagios(UNKNOWN, "UNKNOWN: Internal Plugin Error. " + ex.Message);

			}


		}

		// **** Functions
		public static void parsePdList(string output)
		{
			// Splits on CRLF and tests each line against the patterns in order; the first match
			// wins. Field lines write into the dictionary opened by the last "Enclosure Device
			// ID:" line. A field line before any header hits a null storage, and a label seen
			// twice in one block makes Add throw. Main's catch turns both into UNKNOWN.
			string[] lines = Strings.Split(output, "\r\n", -1, Microsoft.VisualBasic.CompareMethod.Binary);

			Dictionary<string, string> storage = null;
			string lastAdapter = null;

			foreach (string line in lines)
			{
				// save last adapter num
				if (Regex.IsMatch(line, "Adapter #[0-9]"))
				{
					// The whole adapter line is kept and copied into each disk parsed after it;
					// disks listed before any adapter line get null.
					lastAdapter = line;
				}

				// start new object
				else if (Regex.IsMatch(line, "Enclosure Device ID:"))
				{
					storage = new Dictionary<string, string>();
					phyDisks.AddLast(storage);
					// save adapter
					storage.Add("Adapter", lastAdapter);
				}
				else if (Regex.IsMatch(line, @"^Drive's position:"))
				{
					// A limit of 2 keeps any colons inside the value. For example, "Drive's
					// position: DiskGroup: 0, Span: 0, Arm: 1" gives "DiskGroup: 0, Span: 0, Arm:
					// 1". The other fields use -1 and keep only the text between the first and
					// second colon.
					storage.Add("Drives position", Strings.Split(line, ":", 2, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Media Error Count:"))
				{
					storage.Add("Media Error Count", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Other Error Count:"))
				{
					storage.Add("Other Error Count", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Predictive Failure Count:"))
				{
					storage.Add("Predictive Failure Count", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Raw Size:"))
				{
					// Keeps only the text before "[", so a value like "931.512 GB [...]" is stored
					// as "931.512 GB".
					storage.Add("Raw Size", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Split('[')[0].Trim());
				}
				else if (Regex.IsMatch(line, @"^Firmware state:"))
				{
					storage.Add("Firmware state", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Port status:"))
				{
					storage.Add("Port status", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Drive has flagged a S.M.A.R.T alert :"))
				{
					// The label itself ends in " :", which is why the space appears in the
					// pattern.
					storage.Add("S.M.A.R.T alert", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}

				// the command end
				else if (Regex.IsMatch(line, @"^Exit Code: 0x00$"))
				{
					isComplete = true;
				}
			}

		}

		/// <summary>
		/// The same line-by-line scheme as parsePdList is used. A line containing "Virtual Drive: "
		/// opens a new entry and becomes its Name. The anchored "^Size" pattern does not match
		/// labels such as "Parity Size", which have their own branch.
		/// </summary>
		public static void parseLdInfo(string output)
		{
			string[] lines = Strings.Split(output, "\r\n", -1, Microsoft.VisualBasic.CompareMethod.Binary);

			Dictionary<string, string> storage = null;

			foreach (string line in lines)
			{
				// start new object
				if (Regex.IsMatch(line, "Virtual Drive: [0-9]*"))
				{
					storage = new Dictionary<string, string>();
					storage.Add("Name", line);
					logDrives.AddLast(storage);
				}
				else if (Regex.IsMatch(line, @"^RAID Level\s*:"))
				{
					storage.Add("RAID Level", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Size\s*:"))
				{
					storage.Add("Size", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Parity Size\s*:"))
				{
					storage.Add("Parity Size", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^State\s*:"))
				{
					storage.Add("State", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Number Of Drives\s*:"))
				{
					storage.Add("Number Of Drives", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}

				// the command end
				else if (Regex.IsMatch(line, @"^Exit Code: 0x00$"))
				{
					isComplete = true;
				}
			}

		}

		/// <summary>
		/// Any line containing "Adapter #" opens a new adapter entry, and the whole line becomes
		/// its Name. Several count patterns below are not anchored. Where "\s{2}" appears, at least
		/// two whitespace characters must come right before the label, so only indented occurrences
		/// match. Branch order decides which key a line fills.
		/// </summary>
		public static void parseAdpInfo(string output)
		{
			string[] lines = Strings.Split(output, "\r\n", -1, Microsoft.VisualBasic.CompareMethod.Binary);

			Dictionary<string, string> storage = null;

			// Adapter Section
			foreach (string line in lines)
			{
				// start new adapter object
				if (Regex.IsMatch(line, @"\s*Adapter #[0-9]*"))
				{
					storage = new Dictionary<string, string>();
					storage.Add("Name", line);
					adapters.AddLast(storage);
				}
				else if (Regex.IsMatch(line, @"^Product Name\s*:"))
				{
					storage.Add("Product Name", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^FW Version\s*:"))
				{
					storage.Add("FW Version", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^BBU\s*:\s*[Absent|Present]"))
				{
					storage.Add("BBU", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Memory Size\s*:"))
				{
					storage.Add("Memory Size", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"^Virtual Drives\s*:"))
				{
					storage.Add("Virtual Drives", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"\s*Degraded\s*:"))
				{
					storage.Add("Virtual Drives Degraded", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"\s{2}Offline\s*:"))
				{
					storage.Add("Virtual Drives Offline", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"\s{2}Disks\s*:"))
				{
					storage.Add("Physical Disks", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"\s*Critical Disks\s*:"))
				{
					storage.Add("Critical Disks", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}
				else if (Regex.IsMatch(line, @"\s*Failed Disks\s*:"))
				{
					storage.Add("Failed Disks", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
				}

                else if (Regex.IsMatch(line, @"^Memory Correctable Errors\s*:"))
                {
                    storage.Add("Memory Correctable Errors", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
                }
                else if (Regex.IsMatch(line, @"^Memory Uncorrectable Errors\s*:"))
                {
                    storage.Add("Memory Uncorrectable Errors", Strings.Split(line, ":", -1, Microsoft.VisualBasic.CompareMethod.Binary)[1].Trim());
                }

                // the command end
                else if (Regex.IsMatch(line, @"^Exit Code: 0x00$"))
                {
                    isComplete = true;
                }
            }

		}

	        /// <summary>
	        /// Returns the tool's full standard output. ExitToNagios never returns, so when the
	        /// file is missing or an exception occurs, the process ends inside this method. The
	        /// trailing return null exists only to satisfy the compiler.
	        /// </summary>
	        public static string callMegacli(string path, string cmdArgs)
		{
			try
			{
                // With no path= argument, path keeps its default value, which fails this check.
                if (!System.IO.File.Exists(path))
                {
                    ExitToNagios(UNKNOWN, "UNKNOWN: File not found (" + path + ")");
                }

                ProcessStartInfo ProcStartInfo = new ProcessStartInfo(path, cmdArgs);
                ProcStartInfo.UseShellExecute = false;
                ProcStartInfo.ErrorDialog = false;
                ProcStartInfo.CreateNoWindow = true;
                // UseShellExecute must be false for output redirection; standard error is not
                // redirected and goes to the console.
                ProcStartInfo.RedirectStandardOutput = true;

				// start process and read output
				var myProcess = Process.Start(ProcStartInfo);
				var myStream = myProcess.StandardOutput;
				// ReadToEnd blocks until the tool closes its output, so a hanging tool is only
				// ended by the timeout timer.
				string output = myStream.ReadToEnd();
				myStream.Close();

				// add debug data
				if (debug)
				{
					Console.WriteLine(output);
				}

				return output;

			}
			catch(Exception ex)
			{
				if (debug)
				{
					Console.WriteLine(ex.StackTrace);
				}

				ExitToNagios(UNKNOWN, "UNKNOWN: Error calling megacli.exe. " + ex.Message);
				return null;
			}

		}

		/// <summary>
		/// Writes the status line and terminates the process with returnCode as its exit code. A
		/// code outside 0 to 3 prints nothing. A null message prints just the prefix, which is how
		/// the help, usage and version texts end.
		/// </summary>
		public static void ExitToNagios(int returnCode, string message)
		{

            // The timer is stopped first so that a timeout cannot start a second exit while this
            // one is printing.
            timer.Enabled = false;

			if (returnCode == OK)
			{
				Console.WriteLine("RAID OK: " + message + "\r\n");
			}
			else if(returnCode == WARNING)
			{
				Console.WriteLine("RAID WARNING: " + message + "\r\n");
			}
			else if(returnCode == CRITICAL)
			{
				Console.WriteLine("RAID CRITICAL: " + message + "\r\n");
			}
			else if(returnCode == UNKNOWN)
			{
				Console.WriteLine("RAID UNKNOWN: " + message + "\r\n");
			}

			Environment.Exit(returnCode);

		}

        /// <summary>
        /// Runs on the timer's thread, not on Main's thread, and ends the process from there with
        /// UNKNOWN.
        /// </summary>
        public static void pluginTimedout(System.Object sender, EventArgs e)
        {
            ExitToNagios(UNKNOWN, "UNKNOWN: Plugin terminated. Timeout achieve (" + timeout.ToString() + " sec)");
        }

        /// <summary>
        /// Prints the argument list and exits UNKNOWN; ExitToNagios adds a final "RAID UNKNOWN: "
        /// line.
        /// </summary>
        public static void PrintHelp()
        {
            Console.WriteLine();
            Console.WriteLine(PROGRAMNAME + " - " + VERSION);
            Console.WriteLine("Copyright (C) 2014 " + AUTHOR);
            Console.WriteLine("Report Bugs to:" + EMAIL);
            Console.WriteLine();
            Console.WriteLine(PROGRAMNAME + " plugin for Nagios. Monitors integrity of a RAID System with megacli");
            Console.WriteLine();
            Console.WriteLine("Usage:");
            Console.WriteLine("     path     - Full path to megacli.exe (required)");
            Console.WriteLine("     action   - (adapter|drives|disks)");
            Console.WriteLine("     timeout  - Seconds before the plugin times out (default = 15)");
            Console.WriteLine("     version  - Plugin version");
            Console.WriteLine("     help     - Show this text");
            Console.WriteLine("     debug    - Print details. NOT for use with nagios");
            ExitToNagios(UNKNOWN, null);
        }

        /// <summary>
        /// Prints a one-line usage hint and exits UNKNOWN.
        /// </summary>
        public static void PrintUsage()
        {
            Console.WriteLine();
            Console.WriteLine(PROGRAMNAME + " path=<Path to megacli.exe>\r\n");
            Console.WriteLine("Copyright (C) 2014 " + AUTHOR);
            Console.WriteLine("Report Bugs to:" + EMAIL);
            ExitToNagios(UNKNOWN, null); 
        }

        /// <summary>
        /// Prints the program name and version and exits UNKNOWN.
        /// </summary>
        public static void PrintVersion()
        {
            Console.WriteLine();
            Console.WriteLine(PROGRAMNAME + " - " + VERSION);
            Console.WriteLine("Copyright (C) 2014 " + AUTHOR);
            Console.WriteLine("Report Bugs to:" + EMAIL);
            ExitToNagios(UNKNOWN, null);
        }

    }
}
