// Stand-in for Outlook, which can't be had here (no Outlook, no COM): see ApplicationClass.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// A new mail item's actions, indexed from 1: Reply, Reply to All and Forward, each enabled.
    /// </summary>
    public class ActionsClass : Actions
    {
        public readonly List<ActionClass> List = new List<ActionClass>
        {
            new ActionClass("Reply"), new ActionClass("Reply to All"), new ActionClass("Forward")
        };

        public Action this[object Index]
        {
            get { return List[Convert.ToInt32(Index) - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }
}
