/*
 * Thin wrappers that let other scripts drive iTween tweens and tk2d sprite changes by object name,
 * one call per effect. Each method looks up its target with GameObject.Find on every call, so the
 * target must be an active object with that exact name. If two share the name, whichever one Find
 * returns is the one changed. The tween methods pass CompleteFunc and Obj to iTween, which calls
 * the method named CompleteFunc on Obj when the tween ends, letting callers chain animations.
 */
using UnityEngine;

public class iTweens : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
    /// <summary>
    /// Tweens only the z angle over a fixed duration. It omits islocal, so it uses iTween's default
    /// space, unlike RotationsSpeed and RotationsLoop, which rotate in local space.
    /// </summary>
    public void Rotations(string name,float RotationZ,float time,float delay, iTween.EaseType EasingEffect, string CompleteFunc,GameObject Obj) {
        iTween.RotateTo(GameObject.Find(name), iTween.Hash("z", RotationZ, "time", time, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }
    /// <summary>
    /// Duration comes from speed rather than time, so larger angle changes take longer at the same
    /// speed.
    /// </summary>
    public void RotationsSpeed(string name, float RotationZ, float speed, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.RotateTo(GameObject.Find(name), iTween.Hash("z", RotationZ, "speed", speed,"islocal",true, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }
    /// <summary>
    /// Same as RotationsSpeed plus a loop type; with looping, the completion callback may fire per
    /// cycle or never, depending on iTween's loop handling.
    /// </summary>
    public void RotationsLoop(string name, float RotationZ, float speed, float delay, iTween.EaseType EasingEffect,iTween.LoopType loopEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.RotateTo(GameObject.Find(name), iTween.Hash("z", RotationZ, "speed", speed,"islocal",true, "delay", delay, "easetype", EasingEffect,"looptype",loopEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }
    /// <summary>
    /// Sets the rotation at once with no tween. Find returns null for a missing name, so .transform
    /// throws here.
    /// </summary>
    public void LocalRotation(string Name, float XRot,float YRot,float ZRot) {
        GameObject.Find(Name).transform.localRotation = Quaternion.Euler(XRot, YRot, ZRot);
    }
     /// <summary>
     /// Writes world-space angles, whereas LocalRotation writes angles relative to the parent.
     /// </summary>
     public void EulerAngleRotation(string Name, float XRot,float YRot,float ZRot) {
        GameObject.Find(Name).transform.eulerAngles = new Vector3(XRot, YRot, ZRot);
    }
    /// <summary>
    /// Only x and y are tweened, so z keeps its current value. This is the only Move variant with
    /// islocal set, so the other two move in iTween's default space.
    /// </summary>
    public void Moves(string name, float PosX, float PosY, float time, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", PosX, "y", PosY, "time", time,"islocal",true, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }
    public void MovesSpeed(string name, float PosX, float PosY, float speed, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", PosX, "y", PosY, "speed", speed, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }
    public void MovesLoop(string name, float PosX, float PosY, float time, float delay, iTween.EaseType EasingEffect, iTween.LoopType loopEffect,  string CompleteFunc, GameObject Obj)
    {
        iTween.MoveTo(GameObject.Find(name), iTween.Hash("x", PosX, "y", PosY, "time", time, "delay", delay, "easetype", EasingEffect, "looptype", loopEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }

    /// <summary>
    /// The two-argument Vector3 constructor sets z to 0, so this also flattens the object's local
    /// z.
    /// </summary>
    public void LocalPosition(string Name, float XPos, float YPos) {
        GameObject.Find(Name).transform.localPosition = new Vector3(XPos,YPos);
    }
    
    public void Scales(string name, float PosX, float PosY, float time, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.ScaleTo(GameObject.Find(name), iTween.Hash("x", PosX, "y", PosY, "time", time, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }
    public void ScalesSpeed(string name, float PosX, float PosY, float speed, float delay, iTween.EaseType EasingEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.ScaleTo(GameObject.Find(name), iTween.Hash("x", PosX, "y", PosY, "speed", speed, "delay", delay, "easetype", EasingEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }
    public void ScalesLoop(string name, float PosX, float PosY, float time, float delay, iTween.EaseType EasingEffect, iTween.LoopType loopEffect, string CompleteFunc, GameObject Obj)
    {
        iTween.ScaleTo(GameObject.Find(name), iTween.Hash("x", PosX, "y", PosY, "time", time, "delay", delay, "easetype", EasingEffect, "looptype", loopEffect, "oncomplete", CompleteFunc, "oncompletetarget", Obj));
    }

    /// <summary>
    /// The two-argument Vector3 sets z scale to 0, so a 3D object would collapse in depth.
    /// </summary>
    public void LocalScale(string Name, float XScale, float YScale) {
        GameObject.Find(Name).transform.localScale = new Vector3(XScale, YScale);
    }

    /// <summary>
    /// Looks up the sprite id by name in the sprite's own current collection, so ChangeName must
    /// exist in that collection.
    /// </summary>
    public void ChangeSprite(string Name,string ChangeName) {
        GameObject.Find(Name).GetComponent<tk2dSprite>().SetSprite(GameObject.Find(Name).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(ChangeName));
    }
    /// <summary>
    /// Tints white, which leaves the sprite's colours unchanged, and sets alpha only, with Oppacity
    /// in the 0 to 1 range.
    /// </summary>
    public void Clr(string Name,float Oppacity) {
        GameObject.Find(Name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,Oppacity);
    }
    /// <summary>
    /// Takes all four channels in 0 to 255 and scales them to Unity's 0 to 1, e.g. (255, 128, 0,
    /// 255) becomes (1, 0.502, 0, 1). Since the parameters are floats, the division is not integer
    /// division.
    /// </summary>
    public void ClrIngredients(string Name,float Clr1, float Clr2,float Clr3, float Oppacity)
    {
        GameObject.Find(Name).GetComponent<tk2dSprite>().color = new Color(Clr1/255,Clr2/255,Clr3/255,Oppacity/255);
    }

    /// <summary>
    /// Sets the draw order on the tk2d sprite; higher values draw over lower ones in the same
    /// layer.
    /// </summary>
    public void SortingOrders(string Name, int OrderLayer) {
        GameObject.Find(Name).GetComponent<tk2dSprite>().SortingOrder = OrderLayer;
    }
	// Update is called once per frame
	void Update ()
    {
	
	}
}
