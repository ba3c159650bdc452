using UnityEngine;

/// <summary>
/// Jitters the camera around the spot it started at.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public float shakeTimer;//카메라를 흔드는 시간
    public float shakeAmount;//카메라가 흔들리는 양
    public static CameraShake myCameraShake;//외부에서 CameraShake컴포넌트에 쉽게접근하기 위해 static으로 설정. 인스턴스가 생성되어야 사용할 수 있는 변수임.

    private Vector3 startPos;//카메라 오브젝트가 최초로 위치한값을 저장하는 변수

    void Awake()//Start가 instance보다 늦게 실행되기때문에 Awake에서 초기설정을 끝내준다.
    {
        myCameraShake=this;//myCameraShake에 이클래스가 있는이 참조할 수 있도록 모노비헤이비어 클래스를 넣어 저장
        // The rest position is captured once, so moving the camera later will snap it back here
        // when a shake ends.
        startPos= transform.position;
    }
    void Update()
    {
        // The offset is applied around startPos each frame, and the camera returns to startPos
        // when the timer runs out.
        if(shakeTimer>=0)//Time.deltaTime만큼 shakeTimer를 감소시키다가 0보다 작아지면 카메라 원래위치로 돌려줘서 카메라가 흔들리게해주는 코드
        {
            Vector2 shakePos=Random.insideUnitCircle*shakeAmount;//Random.insideUnitCircle는 반지름이 1인 원안에서 랜덤한 벡터2를 반환하는 코드인데 이 벡터2에 shakeAmount를 곱해 shakePos에 저장해주고 shakePos값을 이용해서 카메라의 x,y좌표를 흔들어줌
            // Horizontal movement is scaled to 0.3 of the vertical, so the shake is mostly up and
            // down.
            transform.position=new Vector3(startPos.x+shakePos.x*0.3f, startPos.y+shakePos.y, transform.position.z);
            shakeTimer-=Time.deltaTime;
        }
        else
        {
            transform.position=startPos;//카메라 흔들기때문에 변경된 카메라의 x,y좌표르 원래대로 돌려줌
        }
    }

    public void ShakeCamera(float shakePwr,float shakeDur)//카메라 흔들리는 양을 shakePwr로, 카메라 흔드는 시간을 shakeDur로 받아와 적용시키도록 하는 함수
    {
        shakeAmount=shakePwr;//shakeAmount에 매개변수인 shakePwr에 해당하는값을 넣어줌
        shakeTimer=shakeDur;//shakeTimer에 매개변수인 shakeDur에 해당하는 값을 넣어줌
    }
}
