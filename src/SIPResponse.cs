/*
 * Turns a SIP status code into its reason phrase, using a read-only table built once when the
 * class is first used.
 */
using System.Collections.Generic;

namespace Xcontact_Agente
{
    /// <summary>
    /// Reason phrases of the SIP status codes (RFC 3261, section 21).
    /// </summary>
    public static class SIPResponse
    {
        /// <summary>
        /// Holds only the codes listed here; 406 and 606 share a phrase, which is allowed. A
        /// duplicate key in this initializer would make Dictionary.Add throw during type
        /// initialization, and every later use of the class would then fail.
        /// </summary>
        private static readonly Dictionary<int, string> mensagens = new Dictionary<int, string>
        {
            { 100, "Trying" }, { 180, "Ringing" }, { 181, "Call Is Being Forwarded" }, { 182, "Queued" },
            { 183, "Session Progress" }, { 200, "OK" }, { 300, "Multiple Choices" }, { 301, "Moved Permanently" },
            { 302, "Moved Temporarily" }, { 305, "Use Proxy" }, { 380, "Alternative Service" },
            { 400, "Bad Request" }, { 401, "Unauthorized" }, { 402, "Payment Required" }, { 403, "Forbidden" },
            { 404, "Not Found" }, { 405, "Method Not Allowed" }, { 406, "Not Acceptable" },
            { 407, "Proxy Authentication Required" }, { 408, "Request Timeout" }, { 410, "Gone" },
            { 413, "Request Entity Too Large" }, { 414, "Request-URI Too Long" }, { 415, "Unsupported Media Type" },
            { 416, "Unsupported URI Scheme" }, { 420, "Bad Extension" }, { 421, "Extension Required" },
            { 423, "Interval Too Brief" }, { 480, "Temporarily Unavailable" },
            { 481, "Call/Transaction Does Not Exist" }, { 482, "Loop Detected" }, { 483, "Too Many Hops" },
            { 484, "Address Incomplete" }, { 485, "Ambiguous" }, { 486, "Busy Here" }, { 487, "Request Terminated" },
            { 488, "Not Acceptable Here" }, { 491, "Request Pending" }, { 493, "Undecipherable" },
            { 500, "Server Internal Error" }, { 501, "Not Implemented" }, { 502, "Bad Gateway" },
            { 503, "Service Unavailable" }, { 504, "Server Time-out" }, { 505, "Version Not Supported" },
            { 513, "Message Too Large" }, { 600, "Busy Everywhere" }, { 603, "Decline" },
            { 604, "Does Not Exist Anywhere" }, { 606, "Not Acceptable" }
        };

        public static string getMsg(int status)
        {
            string msg;
            // A listed code gives its phrase, e.g. 486 gives "Busy Here". Any other code, such as
            // 418, 0 or a negative number, gives the empty string rather than null or an
            // exception, so callers can concatenate the result directly.
            return mensagens.TryGetValue(status, out msg) ? msg : "";
        }
    }
}
