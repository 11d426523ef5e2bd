/*
 * Builds the acknowledgement for one log batch. The constructor reads ErrorFactory's shared error
 * state only once, so it must run after the batch work has reported its errors. ToString renders
 * the result as JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

using ErrorFactory = CommonCore2.ErrorFactory;

namespace Contracts
{
    public class AckModel
    {
        public int LogBatchId { get; set; }
        public DateTime UpdatedAt { get; set; }
        public string Status { get; set; }
        public List<string> Errors { get; set; }

        public AckModel(int batchId)
        {
            LogBatchId = batchId;
            // Local time, not UTC.
            UpdatedAt = DateTime.Now;
            Status = ErrorFactory.Uncommitted() ?  "Failed[SIMS]" :  "Completed" ;

            Errors = new List<string>();
            foreach (string err in ErrorFactory.GetTransactionErrors())
            {
                Errors.Add(err.ToString());
            }          
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
