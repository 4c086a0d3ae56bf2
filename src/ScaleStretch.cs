using UnityEngine;

[ExecuteInEditMode]
public class ScaleStretch : MonoBehaviour
{
    
    //Camera -> Inspector -> Camera
    ///<summary>
    /// External ui camera, should be the topmost one in your scene
    /// </summary>
    public Camera uiCamera;
    
    ///<summary>
    /// Customized design screen resolution that your game was designed initially
    /// </summary>
    public Vector2 panelRect;
    
    ///<summary>
    /// The current resolution of your deivce that will be retrieved at run-time
    /// </summary>
    public Vector2 cameraRect;
    
    ///<summary>
    /// Set to true to disable this script once it is done its job !
    /// </summary>
    [HideInInspector]
    public bool runOnlyOnce = false;
    
    bool mStarted;
    
    void Awake() { UICamera.onScreenResize += ScreenSizeChanged; }
    void OnDestroy() { UICamera.onScreenResize -= ScreenSizeChanged; }
    
    /// <summary>
    /// With runOnlyOnce the component is disabled after its first run, so a resize re-runs Update
    /// by hand; otherwise Update already runs each frame.
    /// </summary>
    void ScreenSizeChanged()
    {
        if (mStarted && runOnlyOnce) Update();
    }
    
    // Use this for initialization
    void Start()
    {
        if (uiCamera == null) 
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
        
        Update(); //first Run
        mStarted = true;
    }
    
    // Update is called once per frame
    void Update()
    {    
        cameraRect = new Vector2(uiCamera.pixelRect.width, uiCamera.pixelRect.height);
        
        // Scale is the smaller of the height and width ratios times 500, divided by camera height.
        // A 1280×720 design on a 1920×720 camera gives ratios 1.0 and 1.5, so 500/720 ≈ 0.694.
        if (panelRect.x > 0 && panelRect.y > 0) {
            
            float heightRatio = cameraRect.y/panelRect.y;
            float widthRatio = cameraRect.x/panelRect.x;
            
            float fractionScale = (Mathf.Min(widthRatio, heightRatio) * 500)/uiCamera.pixelRect.height;
            
            transform.localScale = new Vector3(fractionScale, fractionScale, fractionScale);
        }
        
        // Disabling waits for play mode, so the editor keeps updating.
        if (runOnlyOnce && Application.isPlaying)  {
            this.enabled = false;    
        }

    }
}
