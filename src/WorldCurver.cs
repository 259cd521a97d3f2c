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
      // The slider value reaches every shader's _CurveStrength as it is.
      Shader.SetGlobalFloat(m_CurveStrengthID, curveStrength);
    }  
  }
