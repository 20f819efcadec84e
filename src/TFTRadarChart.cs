/*
 * Draws a filled radar polygon in which each entry in values sets how far one corner sits from the
 * centre, and each edge becomes a triangle to the centre. Update eases values toward targets given
 * to SetValue and forces a mesh rebuild while anything changes.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu ("UI/Extensions/Test")]
public class TFTRadarChart : MaskableGraphic 
{
	[Range (0f, 1f)]
	public float[] values;
	[Range (0f, 360f)]
	public float angleOffset;

	private float[] tempValues = new float[5];
	private float offset = 0.05f;

	protected override void OnPopulateMesh (VertexHelper vh)
	{
		Vector2 size = GetComponent<RectTransform> ().rect.size / 2;
		vh.Clear ();
		int len = values.Length;
		for (int i = 0; i < len; ++i)
		{
			Vector2 p0 = GetPoint (size, i) * values [i];
			Vector2 p1 = Vector2.zero;
			// Each corner joins the next, and the last wraps to index 0; the centre appears twice,
			// so each quad draws as one triangle.
			Vector2 p2 = i + 1 >= len ? GetPoint (size, 0) * values [0] : GetPoint (size, i + 1) * values [i + 1];
			Vector2 p3 = Vector2.zero;
			vh.AddUIVertexQuad (GetQuad (p0, p1, p3, p2));
		}
	}

	// get the start position of the polygon.
	private Vector2 GetPoint (Vector2 size, int i)
	{
		int len = values.Length;
		float angle = (360f / len) * i + angleOffset;
		float x0 = Mathf.Sin (angle * Mathf.Deg2Rad);
		float y0 = Mathf.Cos (angle * Mathf.Deg2Rad);
		// Angle 0 points along +x and grows counter-clockwise, so five values give corners 72
		// degrees apart, scaled by half the rect size.
		return new Vector2 (size.x * y0, size.y * x0);
	}

	// get the quad.
	private UIVertex[] GetQuad (params Vector2[] vertPos)
	{
		var vertex = new UIVertex[4];
		var uv = new Vector2[]{
			new Vector2 (0f, 0f),
			new Vector2 (0f, 1f),
			new Vector2 (1f, 0f),
			new Vector2 (1f, 1f)};
		for (int i = 0; i < 4; ++i)
		{
			var v = UIVertex.simpleVert;
			v.color = color;
			v.position = vertPos [i];
			v.uv0 = uv [i];
			vertex [i] = v;
		}
		return vertex;
	}

	public void SetValue(float[] num)
    {
		Debug.Log("设置五个点的值");
		// Stores the array itself; Update reads it at each index of values, so it must be at least
		// that long.
		tempValues =  num;
    }

	public void Update()
    {
		bool flag = true;
		for (int i = 0; i < values.Length; ++i)
		{
			if (values [i] > tempValues [i])
			{
				// Steps of 0.05 are clamped at the target, so 0.5 heading to 0.52 stops at 0.52.
				values [i] -= offset;
				if (values [i] < tempValues [i])
				{
					values [i] = tempValues [i];
				}
				flag = false;
			}
			else if(values [i] < tempValues [i])
			{
				values [i] += offset;
				if (values [i] > tempValues [i])
				{
					values [i] = tempValues [i];
				}
				flag = false;
			}
		}
		if (!flag)
		{
			// Turning enabled off and on makes the Graphic redraw, so OnPopulateMesh runs with the
			// new values.
			enabled = false;
			enabled = true;
		}
	}
}
