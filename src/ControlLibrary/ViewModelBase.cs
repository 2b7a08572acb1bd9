using System.ComponentModel;

namespace ControlLibrary
{
	/// <summary>
	/// プロパティ変更通知を持つクラスの基底
	/// </summary>
	public abstract class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler? PropertyChanged;
	}
}
