/*
 * Keeps a record of one event subscription so it can be undone, and owns a native heap-tracking
 * object. setup records the sender, event and handler. RemoveEventHandler detaches that handler
 * from the sender and clears all three fields, returning false when nothing is recorded. Dispose
 * deletes the native object and nulls its pointer, but leaves any subscription attached.
 */
using System;
using System.Reflection;

public partial class netScriptDelegateEventTarget : IDisposable
{
    // Fields
    private unsafe netScriptHeapTrackC* target;
    private unsafe scriptVMC* vm;
    private ValueType sl;
    private EventInfo eventInfo;
    private Delegate delegateHandler;
    private object sender;

    // Methods
    public void setup(object sender, EventInfo eventInfo, Delegate delegateHandler)
    {
        this.eventInfo = eventInfo;
        this.delegateHandler = delegateHandler;
        this.sender = sender;
    }

    private void DestroyTarget()
    {
        ReleaseTarget();
    }

    private unsafe void ReleaseTarget()
    {
        Module1.delete(target);
        target = null;
    }

    protected virtual void Dispose(bool isDisposing)
    {
        ReleaseTarget();
    }

    public bool RemoveEventHandler()
    {
        EventInfo eventInfo = this.eventInfo;
        bool flag;
        // Before setup, or after an earlier removal, eventInfo is null, so false is returned and
        // nothing is detached.
        if (eventInfo == null)
        {
            flag = false;
        }
        else
        {
            eventInfo.RemoveEventHandler(sender, delegateHandler);
            this.sender = null;
            this.delegateHandler = null;
            this.eventInfo = null;
            flag = true;
        }

        return flag;
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
