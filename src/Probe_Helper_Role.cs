/*
 * Controls one Spine-animated character: finds its Visible, UI, model and talk-box probe nodes by
 * path on first use, plays named animations on track 0 for walking, cooking, serving and eating,
 * and attaches a talk box placed at the probe point. Every frame Update derives one sorting order
 * from the character's world y and writes it to the skeleton mesh, both particle effects and all
 * child sprites, so lower characters draw in front. Callback-taking methods run the callback when
 * a non-looping animation entry completes.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 角色探针辅助脚本.
/// </summary>
public class Probe_Helper_Role : MonoBehaviour
{
    /// <summary>
    /// 角色朝向，向左或向右.
    /// </summary>
    [SerializeField]
    ModelToward _toward = ModelToward.Left;

    /// <summary>
    /// 子节点：Visible.
    /// </summary>
    const string NODE_VISIBLE = "Visible";

    /// <summary>
    /// 子节点：Visible/Model.
    /// </summary>
    const string NODE_Model = "Visible/Model";


    /// <summary>
    /// 子节点：Visible/UI.
    /// </summary>
    const string NODE_UI = "Visible/UI";

    /// <summary>
    /// 子节点：对方说话时位置判断.
    /// </summary>
    const string PROBE_POSTOP = "Probe/posTalkBox";
    
    /// <summary>
    /// Visible节点的变换属性.
    /// </summary>
    Transform transVisible;

    /// <summary>
    /// Spine骨骼动画.
    /// </summary>
    SkeletonAnimation skeAnimation;

    /// <summary>
    /// Visible/UI节点的变换属性.
    /// </summary>
    Transform transVisibleUI;

    Transform talkBoxTrans;
    GameObject talkBox;

    // 流程花瓣特效
    [SerializeField]
    ParticleSystem cutEffect;
    
    [SerializeField]
    ParticleSystem lvlUpEffect;
    /// <summary>
    /// UI的节点位置
    /// </summary>
    public Transform TransVisibleUI
    {
        // Found once and cached; if the path is missing, Find returns null and the lookup is tried
        // again on each access.
        get{
            if (transVisibleUI == null)
            {
                transVisibleUI = transform.Find(NODE_UI);
            }
            return transVisibleUI;
        }
    }

    /// <summary>
    /// Visible节点的变换属性.
    /// </summary>
    public Transform TransVisible{
        get{
            if (transVisible == null)
            {
                transVisible = transform.Find(NODE_VISIBLE);
            }
            return transVisible;
        }
    }

    /// <summary>
    /// Spine骨骼动画
    /// </summary>
    public SkeletonAnimation SkeAnimation{
        get{
            if (skeAnimation == null)
            {
                // Visible/Model must exist when this is first read, since the result of Find is
                // used directly; the first SkeletonAnimation at or below it is taken.
                skeAnimation = transform.Find(NODE_Model).GetComponentInChildren<SkeletonAnimation>();
            }
            return skeAnimation;
        }
    }

    public Transform TalkBoxTrans{
        get{
            if(talkBoxTrans == null){
                talkBoxTrans = transform.Find(PROBE_POSTOP);
            }
            return talkBoxTrans;
        }
    }

    //=== Mono Method Start === 
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Minus world y times 100, truncated toward zero: y = 1.234 gives -123 and y = -0.5 gives
        // 50, so a character lower on screen gets the higher order and draws in front. It is
        // recomputed each frame because the position can change.
        int sortingOrder = -(int)(GetComponent<Transform>().position.y * 100);
        if(SkeAnimation.GetComponent<MeshRenderer>() != null){
            SkeAnimation.GetComponent<MeshRenderer>().sortingOrder = sortingOrder;
        }
        
        if(cutEffect != null){
            cutEffect.GetComponent<Renderer>().sortingOrder = sortingOrder;
        }

        if(lvlUpEffect != null){
            lvlUpEffect.GetComponent<Renderer>().sortingOrder = sortingOrder;
        }

        // GetComponentsInChildren also returns a SpriteRenderer on this object itself and skips
        // inactive children.
        foreach(SpriteRenderer sr in transform.GetComponentsInChildren<SpriteRenderer>()){
            sr.sortingOrder = sortingOrder;
        }
    }
    //=== Mono Method End === 

    /// <summary>
    /// 显示或隐藏角色.
    /// </summary>
    public void SetActive(bool isActive)
    {
        TransVisible.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// 是否朝向右.
    /// </summary>
    /// <returns><c>true</c>, if forward was ised, <c>false</c> otherwise.</returns>
    public bool IsForward(){
        return _toward == ModelToward.Right;
    }

    /// <summary>
    /// 转身.
    /// </summary>
    public void Turn()
    {
        // Both branches flip the skeleton relative to its current FlipX and swap _toward, so
        // _toward and the flip match only while nothing else changes FlipX.
        if (_toward == ModelToward.Left)
        {
            SkeAnimation.Skeleton.FlipX = !SkeAnimation.Skeleton.FlipX;
            _toward = ModelToward.Right;
        }
        else
        {
            SkeAnimation.Skeleton.FlipX = !SkeAnimation.Skeleton.FlipX;
            _toward = ModelToward.Left;
        }
    }

    // 显示对话框
    public void ShowTalkBox(bool isVisible) {
        if(talkBox != null) {
            talkBox.SetActive(isVisible);
        }
    }
    /// <summary>
    /// Hides the box and moves it to the Probe/posTalkBox point once; the box is not repositioned
    /// afterwards. ShowTalkBox does nothing until this has run.
    /// </summary>
    public void SetTalkBox(GameObject talkBox) {
        this.talkBox = talkBox;
        talkBox.SetActive(false);
        talkBox.transform.position = TalkBoxTrans.position;
    }
    /// <summary>
    /// Does nothing until SetTalkBox has stored a box, and that box must carry a
    /// WorldUI_Canvas_OrderTip component.
    /// </summary>
    public void SetTalkBoxDetail(DataRt_SnackOrder theOrder, UnityAction onClick) {
		string dishID = theOrder.DishID;
        if(talkBox != null) {
            talkBox.GetComponent<WorldUI_Canvas_OrderTip>().SetOrderIcon(dishID);
            talkBox.GetComponent<WorldUI_Canvas_OrderTip>().SetButtonClick(onClick);
        }
    }

    /// <summary>
	/// 播放动作.
	/// </summary>
	public void Play(int track_index, string t_ani_key, bool t_loop, bool t_reset){
		// Names the skeleton data lacks are ignored. With t_reset false, a call naming the
		// animation already on that track returns early so it is not restarted; with t_reset true
		// it always restarts.
		if (SkeAnimation != null
			&& SkeAnimation.AnimationState.Data.SkeletonData.FindAnimation(t_ani_key) != null)
		{
			if(t_reset == false){
                TrackEntry track = SkeAnimation.AnimationState.GetCurrent(track_index);
                if(track != null && track.Animation != null && track.Animation.Name != null
                    && track.Animation.Name.Equals(t_ani_key)){
                    return;
                }
			}
			SkeAnimation.AnimationState.SetAnimation(track_index, t_ani_key, t_loop);
		}
	}

    public void SitDown() {
        SkeAnimation.AnimationState.SetAnimation(0, "sit", true);
    }
    /// <summary>
    /// Returns the skeleton mesh's sorting order, as Update writes it, or 0 when there is no
    /// MeshRenderer.
    /// </summary>
    public int GetSortingLayer() {
        if(SkeAnimation.GetComponent<MeshRenderer>() != null){
            return SkeAnimation.GetComponent<MeshRenderer>().sortingOrder;
        }
        return 0;
    }

    public Vector3 GetTalkBoxPos() {
        if(this.TalkBoxTrans != null) {
            return this.TalkBoxTrans.position;
        }
        return Vector3.zero;
    }
	public Vector3 GetFoodPos() {
		// World position of the skeleton bone named panzi, converted through the model's
		// transform; the skeleton must contain that bone.
		return SkeAnimation.Skeleton.FindBone("panzi").GetWorldPosition(SkeAnimation.transform) + new Vector3(0, 0, 0);
    }

    public void Walk() {
        SkeAnimation.AnimationState.SetAnimation(0, "walk", true);
    }

    public void WalkEmptyHanded() {
        SkeAnimation.AnimationState.SetAnimation(0, "walk01", true);
    }

    public void WalkWithMenu() {
        SkeAnimation.AnimationState.SetAnimation(0, "walk02", true);
    }

    public void WalkWithDish() {
        SkeAnimation.AnimationState.SetAnimation(0, "work02", true);
    }

    public void GotoOrder() {
        SkeAnimation.AnimationState.SetAnimation(0, "walk", true);
    }

    public void Stand() {
        SkeAnimation.AnimationState.ClearListenerNotifications();
        SkeAnimation.AnimationState.SetAnimation(0, "idle", true);
    }

    public void ReceiveOrder(UnityAction callBack) {
        SkeAnimation.AnimationState.ClearListenerNotifications();
        SkeAnimation.AnimationState.SetAnimation(0, "work01", false);
        // The Complete handler sits on the second, queued work01 entry, so the callback runs only
        // after work01 has played twice in a row.
        SkeAnimation.AnimationState.AddAnimation(0, "work01", false, 0).Complete += delegate(Spine.TrackEntry a)
        {
            if(callBack != null) {
                callBack();
            }
        };
    }

    /// <summary>
    /// Only Vector2.up and Vector2.down choose an animation; any other direction plays nothing and
    /// the callback is never invoked.
    /// </summary>
    public void ClearTableFacing(UnityAction callBack, Vector2 faceDirection) {
        TrackEntry trackEntry = null;
        if(faceDirection == Vector2.up) {
            trackEntry = SkeAnimation.AnimationState.SetAnimation(0, "work03-back", false);
        }else if(faceDirection == Vector2.down) {
            trackEntry = SkeAnimation.AnimationState.SetAnimation(0, "work03-front", false);
        }
        if(trackEntry != null) {
            trackEntry.Complete += delegate(Spine.TrackEntry a)
            {
                if(callBack != null) {
                    callBack();
                }
            };
        }
    }

    public void ServeTheDish(UnityAction callBack) {
        SkeAnimation.AnimationState.ClearListenerNotifications();
        // Plays walk once without looping; the callback runs when that single pass completes.
        SkeAnimation.AnimationState.SetAnimation(0, "walk", false).Complete += delegate(Spine.TrackEntry a)
        {
            callBack();
        };
    }

    public void Eat() {
        SkeAnimation.AnimationState.SetAnimation(0, "eat", true);
    }

    /// <summary>
    /// Returns to looping idle and stops the cutting particles that OnCookBegin started.
    /// </summary>
    public void OnCookDone(){
        SkeAnimation.AnimationState.ClearListenerNotifications();
        SkeAnimation.AnimationState.SetAnimation(0, "idle", true);
        cutEffect.Stop();
    }

    public void OnCookBegin(){
        SkeAnimation.AnimationState.SetAnimation(0, "work", true);
        cutEffect.Play();
        AudioManager.Am.PlaySound("Sound/chaocai");
    }

    public void onLvlUp(){
        lvlUpEffect.Play();
    }
}
