/// <summary>
/// Holds an integer flag together with a top offset value.
/// </summary>
public class ScrollInfo {
	public int flag;
	public float topOffset;

	public ScrollInfo (int _flag, float _top) {
		flag = _flag;
		topOffset = _top;
	}
}
