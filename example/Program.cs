// The library's caller: reads FILE through the event bridge, counts what was read through the
// delegate bridge, then resolves each TYPE-NAME.
using System;
using System.IO;
using System.Net;
using System.Threading;

/// <summary>
/// Reads FILE through the event bridge, counts its characters through the delegate bridge, then
/// prints the full name of each TYPE-NAME or a not-found line. Returns 2 when no FILE is given and
/// 0 otherwise, even after a read error or a name that is not found.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: FILE [TYPE-NAME...]");
            return 2;
        }
        var counter = new Counter();
        // Fills Counter.Count with a delegate over CountTarget.CountChars. This must happen before
        // the read, because Completed calls Count.
        Module1.connectNetDelegateExec(counter, "Count", new CountTarget(), "CountChars");
        var reader = new ReadTarget(counter);
        using (var client = new WebClient())
        {
            Module1.connectNetEventExec(client, "OpenReadCompleted", reader, "Completed");
            // The local path becomes a file URI, so WebClient reads the file from disk.
            client.OpenReadAsync(new Uri(Path.GetFullPath(args[0])));
            // Blocks until Completed has run. Completed sets Done in its finally block, so a
            // failed read also releases this wait.
            reader.Done.Wait();
            // Unhooks the bridged handler while the client is still alive, before the using block
            // disposes it.
            reader.RemoveEventHandler();
        }
        reader.Dispose();
        for (int index = 1; index < args.Length; index++)
        {
            Type type = Module1.GetTypeByName(args[index]);
            // Name lookup ignores case, so "system.text.stringbuilder" prints
            // "System.Text.StringBuilder".
            Console.WriteLine(type != null ? type.FullName : args[index] + ": not found");
        }
        return 0;
    }
}

public class Counter
{
    public Func<string, int> Count { get; set; }
}

public class CountTarget : netScriptDelegateFunctionTarget
{
    public int CountChars(string text)
    {
        return text.Length;
    }
}

public class ReadTarget : netScriptDelegateEventTarget
{
    private readonly Counter counter;

    public ReadTarget(Counter counter)
    {
        this.counter = counter;
    }

    public ManualResetEventSlim Done { get; } = new ManualResetEventSlim();

    public void Completed(object sender, OpenReadCompletedEventArgs e)
    {
        try
        {
            if (e.Error != null)
            {
                Console.WriteLine("read error: " + e.Error.Message);
                return;
            }
            using (var text = new StreamReader(e.Result))
            {
                string read = text.ReadToEnd();
                Console.Write(read);
                // A file holding "abc" prints its text and then "count: 3".
                Console.WriteLine("count: " + counter.Count(read));
            }
        }
        finally
        {
            Done.Set();
        }
    }
}
