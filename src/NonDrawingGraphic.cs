using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 보이지 않는 그래픽
/// </summary>
public class NonDrawingGraphic : UnityEngine.UI.Graphic
{
    /// <summary>
    /// 서브 머터리얼
    /// </summary>
    public override void SetMaterialDirty() { return; }
    /// <summary>
    /// 서브 정점
    /// </summary>
    public override void SetVerticesDirty() { return; }

    /// <summary>
    /// 정점 세팅
    /// </summary>
    /// <param name="vh"></param>
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // Emits no vertices, so the graphic can still receive raycasts while drawing nothing. The
        // dirty calls above are ignored for the same reason.
        vh.Clear();
    }
}
