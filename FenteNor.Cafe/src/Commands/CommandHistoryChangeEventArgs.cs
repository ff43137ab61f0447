/*
 * Event data for HistoryChanged: the affected command and change kind, both fixed at construction;
 * Clear notifications carry a null command.
 */
using System;

namespace FenteNor.Cafe.Commands
{
	public class CommandHistoryChangeEventArgs : EventArgs
	{
		public CommandHistoryChangeEventArgs(IModelItemCommand command, CommandHistoryChangeKind changeKind)
		{
			Command = command;
			ChangeKind = changeKind;
		}
		
		public IModelItemCommand Command { get; private set; }
		public CommandHistoryChangeKind ChangeKind { get; private set; }
    }
}
