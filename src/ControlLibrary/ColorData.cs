using System.Windows.Media;

namespace ControlLibrary
{
	/// <summary>
	/// 色とその名前
	/// </summary>
	public class ColorData
	{
		public ColorData(Color code, string name)
		{
			Code = code;
			Name = name;
		}

		public Color	Code { get; }
		public string	Name { get; }
	}
}
