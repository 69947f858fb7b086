/*
 * UI mesh effect that tints each vertex from bottomColor to topColor by height: it first finds the
 * lowest and highest Y in the vertex stream, then lerps each vertex's colour by its normalized
 * height.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
	public Color32 topColor = Color.white;
	public Color32 bottomColor = Color.black;
	
	public override void ModifyMesh(VertexHelper helper)
	{
		if (!IsActive () || helper.currentVertCount == 0) {
			return;
		}
		
		List<UIVertex> vertexList = new List<UIVertex>();
		helper.GetUIVertexStream (vertexList);
		
		float bottomY = vertexList [0].position.y;
		float topY = vertexList [0].position.y;
		
		for(int i = 1; i < vertexList.Count; ++i) {
			float y = vertexList [i].position.y;
			if (y > topY) {
				topY = y;
			} else if (y < bottomY) {
				bottomY = y;
			}
		}
		
		float uiElementHeight = topY - bottomY;

		UIVertex uiVertex = new UIVertex();
		for(int i = 0; i < helper.currentVertCount; ++i) {
			helper.PopulateUIVertex (ref uiVertex, i);
			// With bottom -50 and top 50, a vertex at y 0 gets the midway colour.
			uiVertex.color = Color32.Lerp (bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);
			helper.SetUIVertex (uiVertex, i);
		}
	}
}
