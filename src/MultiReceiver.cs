/*
 * A receiver that waits on several activators. Each activator registers once, activate and
 * deactivate set its flag in m_allActivators, and every call rechecks the whole list. While every
 * flag is set, AllIsDone runs on each check. NotAnyMoreDone runs once when that state is lost.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiReceiver : ReceiverObject
{
    protected class GORef
    { 
        public GameObject go;
        public bool active;
        public GORef(GameObject g, bool setActive)
        {
            go = g;
            active = setActive;
        }
    }
        
    protected List<GORef> m_allActivators = new List<GORef>();

    /// <summary>
    /// m_prevDone limits NotAnyMoreDone to the change from all set to not all set.
    /// </summary>
    bool m_prevDone = false;

    protected virtual void AllIsDone()
    {

    }

    protected virtual void NotAnyMoreDone()
    {

    }

    void CheckIfDone()
    {
        // An empty list counts as all done.
        bool allAreDone = true;
        foreach (GORef reference in m_allActivators)
        {
            if (!reference.active)
            {
                allAreDone = false;
            }
        }
        if (allAreDone)
        {
            AllIsDone();
            m_prevDone = true;
        }
        else if (m_prevDone)
        {
            NotAnyMoreDone();
            m_prevDone = false;
        }
    }

    public override void activate(GameObject go)  //could be speeded up, but doesn't really matter
    {
        bool found = false;
        foreach (GORef reference in m_allActivators)
        {
            // Every entry for go is updated, so an object registered twice keeps both its entries
            // in step.
            if (reference.go == go) 
            {
                found = true;
                reference.active = true;
            }
        }

        // The check runs even when go was not found, before the log line.
        CheckIfDone();

        if (!found)
        {
            Debug.Log("MultiReceiver: activateAt called by Object not registered");
        }
    }

    public override void register(GameObject go)
    {
        // There is no duplicate check: registering the same object again adds a second entry.
        m_allActivators.Add(new GORef(go, false));
    }

    public override void deactivate(GameObject go)
    {
        bool found = false;
        foreach (GORef reference in m_allActivators)
        {
            if (reference.go == go)
            {
                found = true;
                reference.active = false;
            }
        }

        CheckIfDone();

        if (!found)
        {
            Debug.Log("MultiReceiver: deactivateAt called by Object not registered");
        }
    }
}
