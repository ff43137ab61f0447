/*
 * A console example that takes one folder path and records a project and one 9:00 to 10:30
 * activity for today in a model on that folder. It then commits, opens a second model on the same
 * folder and prints what that second model read.
 */
using System;
using System.IO;

using FenteNor.Latte.Model;

namespace FenteNor.Examples
{
    /// <summary>
    /// Opens the data folder given on the command line, records a project and a day's activity,
    /// commits, opens the folder again and prints what it read back.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Any argument count other than one prints the usage and exits with code 1.
            if (args.Length != 1)
            {
                Console.WriteLine("usage: LatteExample.exe <data folder>");
                return 1;
            }
            string folder = Path.GetFullPath(args[0]);
            // The folder is created when missing; an existing one is used as it is.
            Directory.CreateDirectory(folder);

            ILatteModel model = new LatteModelWinXmlCreator().CreateLatteModel(folder, true);
            IProject project = model.CategoryDictionary.CreateProject();
            project.Name = "Example project";
            model.CategoryDictionary.Projects.Add(project);

            DateTime today = DateTime.Today;
            IActivityDay day = model.GetDay(today, true, false, true).ActivityDay;
            IActivity activity = day.CreateActivity();
            activity.Title = "Writing the example";
            activity.ProjectId = project.Id;
            activity.StartTime = today.AddHours(9);
            activity.EndTime = today.AddHours(10.5);
            day.Activities.Add(activity);
            // The commit comes before the second open, so the reopened model reads the recorded
            // project and activity.
            model.Commit();

            ILatteModel reopened = new LatteModelWinXmlCreator().CreateLatteModel(folder, false);
            Console.WriteLine("Data folder: " + reopened.FolderFullName);
            Console.WriteLine("Projects: " + reopened.CategoryDictionary.Projects.Count);
            Console.WriteLine("Work types: " + reopened.CategoryDictionary.WorkTypes.Count);
            foreach (IActivity read in reopened.GetDay(today).ActivityDay.Activities)
            {
                // One line per activity: date, time range, duration, project and title.
                Console.WriteLine(today.ToString("yyyy-MM-dd") + " " + read.TimeDisplayText + " " + read.DurationDisplayText
                    + " " + read.ProjectDisplayText + ": " + read.Title);
            }
            return 0;
        }
    }
}
