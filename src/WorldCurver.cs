using UnityEngine;

  [ExecuteInEditMode]
  public class WorldCurver : MonoBehaviour {  

    int m_CurveStrengthID;

    [Range(-0.1f, 0.1f)]
    public float curveStrength = 0.01f;

     void OnEnable() {
      m_CurveStrengthID = Shader.PropertyToID("_CurveStrength");
    } 

     void Update() {  
      // The slider value is divided by 100 first, so 0.01 reaches every shader's _CurveStrength as
      // 0.0001.
      Shader.SetGlobalFloat(m_CurveStrengthID, curveStrength/100.0f);
    }  
  }
