// The short examples of the libraries; the first argument names the example.
namespace Melnolin.Examples;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        // With no arguments FirstOrDefault gives null, which falls to default and prints the usage
        // with exit code 2.
        switch (args.FirstOrDefault())
        {
            // args[1..] drops the example name, so each Run finds its own arguments from index 0.
            case "eventlog": return await EventLogExample.Run(args[1..]);
            case "device": return await DeviceExample.Run(args[1..]);
            case "feedback": return await FeedbackExample.Run(args[1..]);
            case "app": return await ApplicationExample.Run(args[1..]);
            default:
                Console.Error.WriteLine("usage: eventlog <log file> | device <serial port> | feedback <api endpoint url> <app id> <secret> <submitter> <subject> <text> [rating] | app <job> <api url> <serial port> <data folder> [job arguments]");
                return 2;
        }
    }
}
