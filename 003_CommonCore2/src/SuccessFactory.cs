/*
 * Buffers success messages in one process-wide static list. Post writes each message to the log
 * with the "Message:" prefix and then empties the list.
 */
using System.Collections.Generic;
using System.Linq;

namespace CommonCore2
{
    public class SuccessFactory
    {
        /// <summary>
        /// Returns the live list, not a copy, so callers see and can change queued messages.
        /// </summary>
        public static List<string> ReadMessages
        {
            get
            {
                return Messages;
            }
        }
        

        public static void Add(string message)
        {
            Messages.Add(message);
        }

        public static void Add(string[] messages)
        {
            foreach (string message in messages)
            {
                Messages.Add(message);
            }
        }

        public static void Add(List<string> messages)
        {
            Add(messages.ToArray());
        }


        public static void Post()
        {
            foreach (string message in Messages)
            {
                Log.Success(message);
            }
            Messages.Clear();
        }

        private static List<string> Messages = new List<string>();


    }
}
