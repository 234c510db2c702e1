// Checks the application with the feedback service, submits one piece of feedback and lists the subjects.
using Melnolin.ApplicationFeedback.Sdk.Exceptions;

namespace Melnolin.Examples;

public static class FeedbackExample
{
    public static async Task<int> Run(string[] args)
    {
        // Indices 0 to 5 are required; the rating at index 6 is optional, and too few arguments
        // give exit code 2.
        if (args.Length < 6)
        {
            Console.Error.WriteLine("usage: feedback <api endpoint url> <application id> <application secret> <submitter> <subject> <text> [rating 1-5]");
            return 2;
        }

        try
        {
            // Guid.Parse and new Uri throw on malformed input, and only
            // ApplicationDoesNotExistException is caught below.
            var sdk = await ApplicationFeedback.Sdk.ApplicationFeedback.CreateSdkInstanceAsync(Guid.Parse(args[1]), Guid.Parse(args[2]), new Uri(args[0]));
            // Without a seventh argument the rating is null; a number above 255 makes byte.Parse
            // throw.
            var id = await sdk.SubmitFeedbackAsync(args[3], args[4], args[5], args.Length > 6 ? byte.Parse(args[6]) : null);
            Console.WriteLine($"submitted feedback {id}");
            Console.WriteLine("subjects: " + string.Join(", ", await sdk.GetFeedbackThreadSubjectsAsync()));
            return 0;
        }
        catch (ApplicationDoesNotExistException e)
        {
            // An unknown application gives exit code 1, apart from the usage code 2.
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }
}
