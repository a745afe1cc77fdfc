/*
 * A dynamic wrapper that holds a native heap-tracking pointer and a VM pointer. Both explicit
 * disposal and the false path delete the tracked object.
 */
using System;
using System.Dynamic;

public sealed partial class ZalroRioNetObjecScriptWrapper : DynamicObject, IDisposable
{
    // Fields
    private unsafe netScriptHeapTrackC* track;
    private unsafe scriptVMC* vm;

    // Methods
    private void DestroyWrapper()
    {
        FreeTrackedHeap();
    }

    private unsafe void FreeTrackedHeap()
    {
        Module1.delete(track);
        // Once the field is nulled, a second Dispose passes null to delete instead of the pointer
        // already freed.
        track = null;
    }

    private void Dispose(bool isDisposing)
    {
        if (isDisposing)
        {
            DestroyWrapper();
        }
        else
        {
            FreeTrackedHeap();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
