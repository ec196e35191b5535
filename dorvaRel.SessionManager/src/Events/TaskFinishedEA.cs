/*
 * Event payload that signals a task has finished and carries a total task count.
 */
using System;

namespace dorvaRel.SessionManager.Events
{
    public class TaskFinishedEA : EventArgs
    {
        private readonly int _totalTasksCounter;
        public TaskFinishedEA(int totalTasksCounter)
        {
            _totalTasksCounter = totalTasksCounter;
        }
        public int TotalTasksCounter => _totalTasksCounter;
    }
}
