/*
 * Test double that records every call to any of the 24 IReportSink overloads as a Report, in call
 * order. Each record is tagged with its kind name, and the parts an overload leaves out are stored
 * as null. Tests can then assert on the exact kind, source, category and extra object of each
 * report.
 */
using System.Collections.Generic;
using fblock.library;

namespace fblock.tests
{
    /// <summary>
    /// A report sink that keeps every report with its kind.
    /// </summary>
    public class RecordingSink : IReportSink
    {
        /// <summary>
        /// Mutable record of one report. A null field means the chosen overload had no such
        /// argument.
        /// </summary>
        public class Report
        {
            public string Kind, Description, Source, Category;
            public object Additional;
        }

        /// <summary>
        /// Nothing in this class clears the list, so one sink accumulates reports across everything
        /// that uses it. Create a fresh sink per test so earlier reports are not counted.
        /// </summary>
        public readonly List<Report> Reports = new List<Report>();

        /// <summary>
        /// Builds a new list on each read, so editing it leaves Reports unchanged. For example,
        /// after Error("a") and Debug("b") it yields ["a", "b"].
        /// </summary>
        public List<string> Descriptions
        {
            get { return Reports.ConvertAll(r => r.Description); }
        }

        /// <summary>
        /// Every public overload funnels into this method, so all reports share one shape and one
        /// order.
        /// </summary>
        private void Add(string kind, string description, string source, string category, object additional)
        {
            Reports.Add(new Report { Kind = kind, Description = description, Source = source, Category = category, Additional = additional });
        }

        public void Message(string d) { Add("Message", d, null, null, null); }
        public void Message(string d, string s) { Add("Message", d, s, null, null); }
        public void Message(string d, string s, string c) { Add("Message", d, s, c, null); }
        /// <summary>
        /// Reached only when the second argument is not a string. Message("x", 5) stores Additional
        /// = 5 with Source null, while Message("x", "5") goes to the overload above and stores
        /// Source = "5".
        /// </summary>
        public void Message(string d, object a) { Add("Message", d, null, null, a); }
        public void Message(string d, string s, object a) { Add("Message", d, s, null, a); }
        public void Message(string d, string s, string c, object a) { Add("Message", d, s, c, a); }
        public void Warning(string d) { Add("Warning", d, null, null, null); }
        public void Warning(string d, string s) { Add("Warning", d, s, null, null); }
        public void Warning(string d, string s, string c) { Add("Warning", d, s, c, null); }
        public void Warning(string d, object a) { Add("Warning", d, null, null, a); }
        public void Warning(string d, string s, object a) { Add("Warning", d, s, null, a); }
        public void Warning(string d, string s, string c, object a) { Add("Warning", d, s, c, a); }
        public void Error(string d) { Add("Error", d, null, null, null); }
        public void Error(string d, string s) { Add("Error", d, s, null, null); }
        public void Error(string d, string s, string c) { Add("Error", d, s, c, null); }
        public void Error(string d, object a) { Add("Error", d, null, null, a); }
        public void Error(string d, string s, object a) { Add("Error", d, s, null, a); }
        public void Error(string d, string s, string c, object a) { Add("Error", d, s, c, a); }
        public void Debug(string d) { Add("Debug", d, null, null, null); }
        public void Debug(string d, string s) { Add("Debug", d, s, null, null); }
        public void Debug(string d, string s, string c) { Add("Debug", d, s, c, null); }
        public void Debug(string d, object a) { Add("Debug", d, null, null, a); }
        public void Debug(string d, string s, object a) { Add("Debug", d, s, null, a); }
        public void Debug(string d, string s, string c, object a) { Add("Debug", d, s, c, a); }
    }
}
