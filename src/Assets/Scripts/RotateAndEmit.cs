/*
 * Starts three sTween tweens on the target object once, then switches a particle emitter on for a
 * time window counted in physics steps.
 */
using UnityEngine;

public class RotateAndEmit : MonoBehaviour {

    public GameObject objectToRotate;

    public float timeToRotate;

    public float secsPerRotation;

    public float endScale;

    public ParticleEmitter emitter;

    public float emitDelay;

    public float timeToEmit;

    /// <summary>
    /// Seconds summed from fixed-step ticks; this sum alone decides the emit window.
    /// </summary>
    private float totalTime = 0;

	// Use this for initialization
	void Start () {

        sTween.rotateBy(this.objectToRotate, this.secsPerRotation, 0, 0, 1, 0, sTween.EasingType.easeOutQuad);     

        sTween.scaleTo(this.objectToRotate, this.timeToRotate, 0, this.endScale, this.endScale, this.endScale, sTween.EasingType.easeOutQuad);

        sTween.fadeTo(this.objectToRotate, this.timeToRotate, 0, 0, null, "destroy", null);
	}
	
	// Update is called once per frame
	void Update () {    
	}

    void FixedUpdate()
    {
        float ft = Time.fixedDeltaTime;
        this.totalTime += ft;

        if(this.emitter != null)
        {
            // The window is [emitDelay, emitDelay + timeToEmit). For example, a delay of 1 and a
            // duration of 2 emit from 1s until 3s, then stay off for good, since totalTime only
            // grows.
            if(this.totalTime >= (this.emitDelay + this.timeToEmit))
            {
                this.emitter.emit = false;
            }
            else if(this.totalTime >= this.emitDelay)
            {
                if(this.emitter.emit != true)
                {
                    this.emitter.emit = true;
                }
            }
            
        }


    }

    private void destroy()
    {
        // Destroys the target first, then this component's own object.
        Destroy(this.objectToRotate);
        Destroy(this.gameObject);
    }
}
