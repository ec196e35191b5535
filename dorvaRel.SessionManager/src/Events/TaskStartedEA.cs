/*
 * Event payload that signals a task has started and carries a total task count.
 */
using System;

namespace dorvaRel.SessionManager.Events
{
    public class TaskStartedEA : EventArgs
    {
        private readonly int _totalTasksCounter;
        public TaskStartedEA(int totalTasksCounter)
        {
            _totalTasksCounter = totalTasksCounter;
        }
        public int TotalTasksCounter => _totalTasksCounter;
    }
}
