namespace FenteNor.Cafe.Commands
{
	/// <summary>
	/// 0. 命名規約
	/// class名 = [interface](I) + [usage]([type]) + Command
	///          |               |------------------ |- UnDo/Do個別実装 : CommandCreateCategory
	///          |                                   |- UnDo/Do一括実装 : DeleteProductCommand
	///          |-----------------------------------------------------
	///                                              |- UnDo/Do個別実装 : ICreateCategoryCommand
	///                                              |- UnDo/Do一括実装 : IDeleteProductCommand
	///            |- IsDoable() : Executableよりわかりやすい？誤解ないUnexecutableを採用した方がよい？
	///            |- Execute()
	///            |- IsUndoable()
	///            |- Unexecute()
	///            
	/// 1. IsDoable()
	/// Unexecutable()はコスト低いのでExecutable()前に呼ばれることがあっても問題ない.
	///
	/// Unexecute()⇒実装をどっちのレイヤーで行うか
	/// 
	/// Undo/Redo
	///⇒Model層：CommandRecorder？己に実装
	///          実際の実行はCommandを配し、CommandはModelよりもPresentationに近い層で実行.
	///⇒Model層：己の層の外の層の既定のパターンを使用しないと、
	///⇒┌             ├── Undo/Redoそのもの
	///⇒└             └── Undo/Redoできるコマンドだけをつっこむ
	///             ├── エラー通知
	///             ├── 実行させたい処理
    ///             ├── そもそも実行リストに加えるべきコマンドかを判定するにクラスを用意した方が良い？
	///             ⇒ ステップ実行できる処理をStackに令充填し、先頭から実行/undoできるようにする
	///
	/// 2. catch
	///    ここでExecuteメソッドを実行するため、例外をキャッチしないように注意
	///    他で例外をキャッチし値を設定しないようにした方がよい.
	///
	/// 3. 定数パターン使ってみた
    ///
	/// 4. Serviceを配置するなら
	///   - 条件判定insertIndexで挿入する/末尾に付加するを判定するロジックをImpl層に移した.
    ///
	/// 5. 実行順などはない、Index以外はパラメータを持つ
	/// 6. どこから生成してもOK
    ///
	/// 7. ターミナル + Presentation = Delete/Update
    ///    ~Service = Update/Create
	///
	/// 10.Editable
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
