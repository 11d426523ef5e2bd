/*
 * Collects error messages in two process-wide static stages. Add queues messages as pending,
 * Commit moves pending messages to committed and counts them, and Post commits and then writes
 * each committed message to the log before clearing it.
 */
using System.Collections.Generic;
using System.Linq;

namespace CommonCore2
{
    public class ErrorFactory
    {
        /// <summary>
        /// Returns a new list with pending errors first, followed by committed ones.
        /// </summary>
        public static List<string> ReadErrors
        {
            get
            {
                List<string> Errors = new List<string>();
                foreach (string s in TransactionErrors)
                {
                    Errors.Add(s);
                }
                foreach (string s in CommittedErrors)
                {
                    Errors.Add(s);
                }
                return Errors;
            }        
        }

        /// <summary>
        /// Returns the live pending list, not a copy.
        /// </summary>
        public static List<string> GetTransactionErrors()
        { 
            return TransactionErrors;
        }

        public static void Add(string error)
        {
            TransactionErrors.Add(error);
        }

        public static void Add(string[] errors)
        {
            foreach (string error in errors)
            {
                TransactionErrors.Add(error);
            }
        }

        /// <summary>
        /// True while errors have been added but not yet committed.
        /// </summary>
        public static bool Uncommitted()
        {
            return TransactionErrors.Any();
        }

        public static void Add(List<string> errors)
        {
             Add(errors.ToArray());
        }

        public static void Commit()
        {
            foreach (string error in TransactionErrors)
            {
                _ErrorCount++;
                CommittedErrors.Add(error);
            }
            TransactionErrors.Clear();
        }

        public static void Post()
        {
            Commit();
            foreach (string error in CommittedErrors)
            {
                Log.Error(error);
            }
            CommittedErrors.Clear();
        }

        /// <summary>
        /// Post never resets this, so it totals every error committed since the process started.
        /// </summary>
        public static int ErrorCount
        {
            get
            {
                return _ErrorCount;
            }
        }
        private static int _ErrorCount = 0;
        private static List<string> CommittedErrors = new List<string>();
        private static List<string> TransactionErrors = new List<string>();


    }
}
