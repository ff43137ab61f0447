/*
 * Base for undoable commands: subclasses must supply Execute, while Unexecute does nothing and
 * both availability checks return true unless overridden.
 */
namespace FenteNor.Cafe.Commands
{
	public abstract class AbstractCommand : IModelItemCommand
	{
		public abstract void Execute();

		/// <summary>
		/// デフォルトでtrue(実行できる)扱い.
		/// 実行できるかチェックしないコマンドはデフォルト扱い(常に実行できる).
		/// </summary>
		public virtual bool Executable()
		{
			return true;
		}

		public virtual void Unexecute()
		{
		}

		/// <summary>
		/// デフォルトでtrue(実行できる)扱い.
		/// 実行できるかチェックしないコマンドはデフォルト扱い(常に実行できる).
		/// </summary>
		public virtual bool Unexecutable()
		{
			return true;
    	}

		public virtual string Text { get; set; }
	}
}
