/*
 * Holds the sender and the delegate that a function target is bound to; setup always sets both
 * together.
 */
using System;

public partial class netScriptDelegateFunctionTarget
{
    // Fields
    private Delegate delegateHandler;
    private object sender;

    // Methods
    public void setup(object sender, Delegate delegateHandler)
    {
        this.delegateHandler = delegateHandler;
        this.sender = sender;
    }
}
