using UnityEngine;

/// <summary>
/// 결제 상수들
/// </summary>
public class VelrovoPurchaseDefine
{
    /// <summary> 성공 </summary>
    public const int RESULT_SUCCESS = 0;
    /// <summary> 실패(오류) </summary>
    public const int RESULT_ERROR = 100;
}
