/*
 * Declares a named task with an integer status that can be started and stopped.
 */
using System;

namespace QuaveRen
{
    public interface IWorker
    {
        String TaskName { get; set; }
        int WorkerStatus { get; set; }
        void StartWork();
        void StopWork();
    }

}
