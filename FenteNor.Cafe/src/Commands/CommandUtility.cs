/*
 * Declares the kinds of command-history change and an item command contract whose execute and
 * unexecute each come with a check of whether it may run.
 */
namespace FenteNor.Cafe.Commands
{
    public enum CommandHistoryChangeKind
    {
        Unspecified = 0,
        Do = 1,
        Undo = 2,
        Redo = 3,
        Clear = 4,
    }

    // Defines an Item Command
    public interface IModelItemCommand
    {
        string Text { get; set; }
        void Execute();
        bool Executable();
        void Unexecute();
        bool Unexecutable();
    }
}
