/*
 * Declares the sink that the manager and modules send reports to. There are four kinds: message,
 * warning, error and debug. Each takes a description and optionally a source, a category and one
 * extra object. ProjectSerializer, for example, passes the source "FBlockManager", the category
 * "Project" and the exception message as that object.
 */
namespace fblock.library
{
    /// <summary>
    /// Receives the reports of the manager and of its modules. Every kind has six overloads; the
    /// shorter ones pass null for the parts they leave out.
    /// </summary>
    public interface IReportSink
    {
        /// <summary>
        /// C# chooses the overload by argument type. Message("x", "y") binds to the (description,
        /// source) overload, so "y" becomes the source. A string meant as the extra object must be
        /// typed as object or passed through a longer overload.
        /// </summary>
        void Message(string description);
        void Message(string description, string source);
        void Message(string description, string source, string category);
        void Message(string description, object additional);
        void Message(string description, string source, object additional);
        void Message(string description, string source, string category, object additional);

        void Warning(string description);
        void Warning(string description, string source);
        void Warning(string description, string source, string category);
        void Warning(string description, object additional);
        void Warning(string description, string source, object additional);
        void Warning(string description, string source, string category, object additional);

        void Error(string description);
        void Error(string description, string source);
        void Error(string description, string source, string category);
        void Error(string description, object additional);
        void Error(string description, string source, object additional);
        void Error(string description, string source, string category, object additional);

        void Debug(string description);
        void Debug(string description, string source);
        void Debug(string description, string source, string category);
        void Debug(string description, object additional);
        void Debug(string description, string source, object additional);
        void Debug(string description, string source, string category, object additional);
    }
}
