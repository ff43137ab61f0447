/*
 * Keeps a bounded undo/redo history of commands in a circular array. Do records a command after
 * the current position, dropping any redo tail, and when full overwrites the oldest; Undo and Redo
 * step presentIndex and backCount and return the command there, with peek leaving both unchanged.
 * These methods never call Execute or Unexecute; Do, Clear and every non-peek move raise
 * HistoryChanged.
 */
using System;

namespace FenteNor.Cafe.Commands
{
	public class CommandHistory
	{
		/// <summary>
		/// Fixed at maxCount slots; logical position 0, the oldest kept command, lives at
		/// beginIndex.
		/// </summary>
		private IModelItemCommand[] commands;
		
		private int presentIndex = -1; // 今実行中のコマンドのコマンドバッファ上のインデックス
		private int beginIndex; // コマンドバッファ上での先頭インデックス
		private int count; // コマンドバッファ上での総数
		/// <summary>
		/// backCount is how many commands can be undone; logical entries from backCount up to count
		/// form the redo tail.
		/// </summary>
		private int backCount; // 戻り回数
		
		/// <summary>プレゼンテーション層に通知</summary>
		public EventHandler<CommandHistoryChangeEventArgs> HistoryChanged;

		public CommandHistory(int maxCount)
		{
			commands = new IModelItemCommand[maxCount];
		}

		/// <summary>
		/// 総数取得
		/// </summary>
		/// <remarks>
		/// これまでに実行してincrementされる要素数(コマンドは消えない)
		/// </remarks>
		public int Count
		{
			get { return count; }
		}
		
		/// <summary>
		/// 戻り回数取得
		/// </summary>
		public int BackCount
		{
			get { return backCount; }
		}

		/// <summary>
		/// 実行して履歴にスタックする
		/// </summary>
		public void Do(IModelItemCommand command)
		{
			if (command == null) return;

			// Full with nothing to redo: the oldest slot is cleared and beginIndex moves on, so
			// count and backCount stay at capacity. E.g. capacity 3 holding A,B,C: doing D writes
			// D into A's slot and the logical order becomes B,C,D.
			if (commands.Length == backCount)
			{
				this[0] = null;
				Increment(ref beginIndex); // 先頭のコマンドを打ち消し、Popと同じだけしたことにする
			}
			else
			{
				// A new command after an Undo discards the redo tail: logical entries
				// backCount..count-1 are nulled, then count is cut to the new backCount.
				if (backCount < count)
				{
					// beginからcountまで消さないとGC.Collectされない
					for (int i = backCount; i < count; i++)
					{
						this[i] = null;
					}
				}
				backCount++; // 戻り回数もUndoせず実行しただけ増やす
				count = backCount;
			}
			
			Increment(ref presentIndex);
			commands[presentIndex] = command; // 最後のコマンドに活かす(新規上書き)
			
			// Do発行
			if (HistoryChanged != null)
			{
				HistoryChanged(this, new CommandHistoryChangeEventArgs(command, CommandHistoryChangeKind.Do));
			}
		}
		
		/// <summary>
		/// 履歴を前に進める
		/// </summary>
		/// <param name="peek">peek==trueならもとに戻す</param>
		/// <return>コマンド</return>
		public IModelItemCommand Redo(bool peek)
		{
			IModelItemCommand command = null;
			
			if (IsForwardable == true)
			{
				Increment(ref presentIndex);
				command = commands[presentIndex];

				if (peek == true)
				{
					// 次の操作の準備
					Decrement(ref presentIndex);
				}
				else
				{
					backCount++;

					// Redo発行
					if (HistoryChanged != null)
					{
						HistoryChanged(this, new CommandHistoryChangeEventArgs(command, CommandHistoryChangeKind.Redo));
					}
				}
			}

			return command;
		}
		
		/// <summary>
		/// 履歴を後ろに戻す
		/// </summary>
		/// <param name="peek">peek==trueならもとに戻す</param>
		/// <return>コマンド</return>
		public IModelItemCommand Undo(bool peek)
		{
			IModelItemCommand command = null;
			
			if (IsBackable == true)
			{
				command = commands[presentIndex];
				
				if (peek == false)
				{
					backCount--;
					Decrement(ref presentIndex);
					
					// Undo発行
					if (HistoryChanged != null)
					{
						HistoryChanged(this, new CommandHistoryChangeEventArgs(command, CommandHistoryChangeKind.Undo));
					}
				}
			}

			return command;
		}

		/// <summary>
		/// 履歴クリア
		/// </summary>
		public void Clear()
		{
			// GCで回収されるように
			for (int i = 0; i < commands.Length; i++)
			{
				commands[i] = null;
			}

			presentIndex = -1;
			beginIndex = 0;
			count = 0;
			backCount = 0;

			// 通知
			if (HistoryChanged != null)
			{
				HistoryChanged(this, new CommandHistoryChangeEventArgs(null, CommandHistoryChangeKind.Clear));
			}
		}

		/// <summary>
		/// 戻り可能かどうか検査
		/// </summary>
		public bool IsBackable
		{
			get { return 0 < backCount; }
		}

		/// <summary>
		/// 進み可能かどうか検査
		/// </summary>
		public bool IsForwardable
		{
			get { return backCount < count; }
		}
		
		/// <summary>
		/// Maps a logical position to an array slot, or -1 when number is not below count. One
		/// subtraction suffices since beginIndex and number are each below capacity; e.g. capacity
		/// 3, beginIndex 2, number 1 gives 3, then 0.
		/// </summary>
		private int ToIndex(int number)
		{
			int index = -1;

			if (number < count)
			{
				index = beginIndex + number;
				
				if (commands.Length <= index)
				{
					index -= commands.Length;
				}
			}

			return index;
		}

		private IModelItemCommand this[int number]
		{
			get
			{
				IModelItemCommand command = null;
				int index = ToIndex(number);
				if (-1 != index)
				{
					command = commands[index];
				}
				return command;
			}
			set
			{
				int index = ToIndex(number);
				if (-1 != index)
				{
					commands[index] = value;
				}
			}
		}

		private void Increment(ref int index)
		{
			if (commands.Length - 1 == index)
			{
				index = 0;
			}
			else
			{
				index = index + 1;
			}
		}
		
		private void Decrement(ref int index)
		{
			if (index == 0)
			{
				index = commands.Length - 1;
			}
			else
			{
				index = index - 1;
			}
		}
	}
}
