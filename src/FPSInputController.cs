/*
 * Runs one level of a touch-driven shooter: it turns touches into aiming, shooting and zooming,
 * counts down a per-level timer, and draws the in-game interface with Unity's immediate-mode GUI.
 * Start resets the shared static flags and sets the time limit from the SelectLevel preference.
 * Update runs the countdown and decides whether the game is lost or the level is complete. OnGUI
 * reads the same flags to pick the tutorial hints, pause, game-over or mission-complete screen,
 * and handles their buttons. On completion OnGUI credits Cash once, advances SelectLevel and
 * unlocks the next level in PlayerPrefs. Pausing and ending both freeze play by setting
 * Time.timeScale to 0, and every button that leaves one of those screens sets it back to 1.
 */
using System;
using UnityEngine;

/// <summary>
/// Awake fetches FPSController from this same object, so Unity adds one when this script is
/// attached.
/// </summary>
[RequireComponent(typeof(FPSController))]

public class FPSInputController : MonoBehaviour {

    /// <summary>
    /// Gates all touch input and most of the GUI. Like the other statics it keeps its value across
    /// scene loads, so Start sets it again.
    /// </summary>
    public static bool startGame;
    /// <summary>
    /// Set after Load_NextLevel has run, so the unlock happens only once per completion even though
    /// OnGUI repeats every GUI event.
    /// </summary>
    public static bool nextLevelOccur;
    public Font font;
    private bool is_ScoreAdded;
    private bool donot_Show;
    /// <summary>
    /// Counts Moved-phase touch events across frames. Reaching 25 marks the aim tutorial step as
    /// done, and the zoom button clears it when that step advances.
    /// </summary>
    private int movingTime;
    /// <summary>
    /// Limits AdShow to one showing per scene.
    /// </summary>
    private bool show_AD;

    private bool admobAds;

    //Read the height and width for supporting other devices with other resolutions
    private float originalWidth = 1024;
    /// <summary>
    /// Design resolution that all GUI rectangles are written in; OnGUI scales from it to the real
    /// screen.
    /// </summary>
    private float originalHeight = 768;

    private GunHanddle gunHanddle;
    private FPSController FPSmotor;
    public GUIStyle startButton;
    public GUIStyle zoomButton, menuButton, restartButton, resumeButton, nextButton, pauseButton;

    TouchScreenVal touchMove, touchAim, touchShoot, touchZoom;

    // Tutorial
    private float handMoveX = 2.0f;
    /// <summary>
    /// Animation offsets for the three tutorial markers. Each one grows on every OnGUI call and
    /// wraps to 0 at its limit.
    /// </summary>
    private float handMovementHandle = 0;
    private float zoomMovementHandle = 0;
    private float shootMovementHandle = 0;
    public Texture2D[] btn_Textures;
    public GUITexture btn_GUITexture;
    public string btn_Name;

    // Tutorial
    private bool start;
    /// <summary>
    /// Becomes true once the bonus count-up has caught up. Update then turns on FreeCoin, and the
    /// complete screen shows the total.
    /// </summary>
    private bool is_showTotalScore = false;

    //GUI
    public Texture2D health_Bar, bgHealth;
    public Texture bgStart, bgTitleGameOver, bgTitleMissionComplete;
    public Texture bgGameOver, bgMissionComplete, bgPause;
    public Texture enemiesBackground, timerBackground;

    //Audio
    public AudioClip playerDeathSound;

    public static int score;
    public static float position;
    public static bool pause;
    public static bool game_Over;
    public static bool level_Complete;
    public static bool game_pause;
    public static bool emeniesStartAttack = false;
    /// <summary>
    /// Start sets this to 200. OnGUI draws it directly as the bar width in design pixels, over a
    /// 265-wide background. A value below 0 ends the game.
    /// </summary>
    public static float health = 0;

    //TimeCount
    private float timeCount;
    private Vector3 scale;

    //BonusScore
    private int missionBonusScore;
    /// <summary>
    /// Display copies that count up by one per OnGUI call toward missionBonusScore and timeBonus,
    /// which gives a rolling score.
    /// </summary>
    private int showMissionBonusScore;
    private int showTotalScore;
    private int showTimeBonusScore;
    /// <summary>
    /// Whole remaining seconds times 5, credited to Cash on completion. The Remaining Time label
    /// divides it back by 5.
    /// </summary>
    private int timeBonus;

    //EnemiesTag
    public GUIStyle enemiesStyle, textstyle, gameCompleteTextStyle;
    public GUIStyle handMark;
    public GUIStyle zoomMark;
    public GUIStyle shootMark;

    public GameObject enemyScript;
    public GameObject FreeCoin;

    /// <summary>
    /// Statics survive reloading the scene, so each one is reset here before play begins. Awake has
    /// already cached the components by this point.
    /// </summary>
    void Start() 
    {
        is_showTotalScore = false;
        admobAds = false;
        nextLevelOccur = false;
        emeniesStartAttack = false;
        health = 200;
        pause = false;
        game_Over = false;
        level_Complete = false;
        game_pause = false;
        Application.targetFrameRate = 60;
        score = 0;
        start = true;
        position = 3;
        startGame = true;
        show_AD = true;
        donot_Show = false;
        is_ScoreAdded = false;

        // Left half of the screen, measured in real pixels rather than the scaled 1024x768 GUI
        // space. Drags in this region aim the view.
        touchMove =  new TouchScreenVal(new Rect(0,0,Screen.width/2,Screen.height));
        touchAim =  new TouchScreenVal(new Rect(Screen.width/2,0,Screen.width,Screen.height));
        touchZoom =  new TouchScreenVal(new Rect(Screen.width - 400,Screen.height - 200,200,200));

        // If SelectLevel is outside 1 to 8, timeCount stays at its default 0, and the first Update
        // treats that as time out.
        Set_Time();
    }

    void Awake () {
        FPSmotor = GetComponent<FPSController>();
        gunHanddle = GetComponent<GunHanddle>();

        //Heyzap
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
    }

    void Update () {

        Debug.Log("SelectLevel :" + PlayerPrefs.GetInt("SelectLevel"));

        if(is_showTotalScore){
            FreeCoin.SetActive(true);
        } else {
            FreeCoin.SetActive(false);
        }

        // The start flag makes this fire only once. When the enemy count reaches 0, any coroutine
        // this behaviour started under the name Kill is stopped, the pause button is hidden, and
        // completion is scheduled.
        if(start && EnemyCounter.enemies == 0){
            StopCoroutine("Kill");
            donot_Show = true;
            Debug.Log("Game_Complete");

            StartCoroutine("Game_Complete");

            start = false;
        }


        // Running out of time, or health dropping below 0, ends the game. The inner guard limits
        // the sound and ads to one time. level_Complete is only set one second after the last
        // kill, so during that second the timer can still end the game.
        if (timeCount <= 0 || health < 0)  
        {
            if (!game_Over && !level_Complete) {
                PlayerDeathSound();
                game_Over = true;
                // A timeScale of 0 also makes Time.deltaTime 0. That freezes the countdown below
                // and anything else driven by scaled time.
                Time.timeScale = 0;
                Heyzap.HZVideoAd.Show ();
                Heyzap.HZIncentivizedAd.Show ();
            }
        }

        if (startGame && !game_Over && !game_pause && !level_Complete) {

            // The timer only moves while play is live. On the frame it drops to 0 or below, the
            // check above ends the game on the next Update, which also stops this branch.
            if (timeCount >= 0) {
                timeCount -= Time.deltaTime;
            }else{
                timeCount = 0;
            }
        }

        // Aim in mobile
        if(startGame){
            // Each frame the drag in the left-half region is passed to the motor for aiming.
            Vector2 p_Aim = touchMove.OnDragDirection(true);
            FPSmotor.Aim(p_Aim);
        }

        //Shoot in Mobile
        if(startGame && Input.touchCount > 0)
        {

            // Each active touch is handled on its own, so a finger on the fire button and a
            // dragging finger are processed in the same frame.
            foreach (Touch touch in Input.touches)
            {

                if (touch.phase == TouchPhase.Began)
                {
                    // A new touch on the fire button switches it to the pressed texture and sets
                    // the static flag that lets enemies begin attacking.
                    if ( btn_GUITexture.HitTest( touch.position ) && !game_Over && !level_Complete && !game_pause){
                        btn_GUITexture.texture = btn_Textures[1];
                        emeniesStartAttack = true;
                    }
                }

                // Example: a finger dragging for 25 frames pushes movingTime to 25, so Aim becomes
                // 1 and the tutorial moves on to the zoom marker.
                if(touch.phase == TouchPhase.Moved) {
                    movingTime ++ ;
                    if(movingTime >= 25){ PlayerPrefs.SetInt("Aim", 1); }
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    if (!game_Over && !level_Complete && !game_pause)
                        btn_GUITexture.texture = btn_Textures[0];
                }

                // Shoot is called on every frame for every touch over the button, whatever the
                // touch's phase, so holding the button keeps calling it. Once Zoom is 1, this also
                // marks the Shoot tutorial step as done.
                if (btn_GUITexture.HitTest( touch.position ) && !game_Over && !level_Complete && !game_pause) {

                    if(PlayerPrefs.GetInt("Zoom") == 1){ PlayerPrefs.SetInt("Shoot", 1); }

                    gunHanddle.Shoot();
                }

            }
        }

    }


    /// <summary>
    /// Unity calls this when a mouse press on this object's collider is released. On Android and
    /// iPhone, shooting comes from the touch loop instead.
    /// </summary>
    void OnMouseUp(){

        if(!IsMobile())
            gunHanddle.Shoot();

    }

    void OnGUI(){
        //Create a GUI scale ment that uses a width adn height scale
        scale.x = Screen.width/originalWidth;
        scale.y = Screen.height/originalHeight;
        scale.z = 1;

        //Create a org ment whit value of GUI.maxtrix
        var org = GUI.matrix;

        //start a group with scale param which scale all GUI items within bounds of its clipping rectangle
        //choose the GUI.matrix that will be used to transform the GUI elements while they are being renderd
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        // While the coin box dialogue is open, none of this interface is drawn. The matrix is
        // still restored at the end.
        if(!DialogueInApp.coinbox){

            if(startGame){
                if (!game_Over && !level_Complete && !game_pause) {

                    // Tutorial
                    if(PlayerPrefs.GetInt("Aim") == 0) {
                        // OnGUI runs once per GUI event, often more than once a frame, so the
                        // offset gains 2 per call. The hand's x goes from about 161 to 361, and
                        // the call that wraps draws nothing.
                        if (handMovementHandle <= 400)
                        {
                            handMovementHandle = handMovementHandle + handMoveX;

                            GUI.Button (new Rect((320 + handMovementHandle)/2 ,190 ,185 , 260), string.Empty ,
                                        handMark);
                        }
                        else
                        {
                            handMovementHandle = 0;
                        } 
                    }else if(PlayerPrefs.GetInt("Zoom") == 0){
                        // 100 calls of 0.8 each slide the marker left, from about x 199 to x 120,
                        // before it restarts.
                        if (zoomMovementHandle < 80)
                        {
                            zoomMovementHandle = zoomMovementHandle + 0.8f;

                            GUI.Button (new Rect(200 - zoomMovementHandle , 590 , 163 , 108), string.Empty,
                                        zoomMark);
                            Debug.Log("Zoom");
                        }
                        else
                        {
                            zoomMovementHandle = 0;
                        }
                    }else if(PlayerPrefs.GetInt("Shoot") == 0){
                        // Same timing as the zoom marker, but this one slides right from x 624,
                        // which is the design width minus 400.
                        if (shootMovementHandle < 80)
                        {
                            shootMovementHandle = shootMovementHandle + 0.8f;

                            GUI.Button(new Rect(originalWidth - 400 + shootMovementHandle, 590 , 163 , 108), string.Empty,
                                       shootMark);
                            Debug.Log("Zoom");
                        }
                        else
                        {
                            shootMovementHandle = 0;
                        }
                    }

                    btn_GUITexture.texture = btn_Textures[1];

                    // Besides zooming, this button finishes the aim step. When Aim is 1, it moves
                    // Aim to 2, clears movingTime and sets Zoom to 1, which switches the tutorial
                    // to the shoot marker.
                    if(GUI.Button(new Rect(30 ,600 ,120 ,140), string.Empty, zoomButton)){

                        if(PlayerPrefs.GetInt("Aim") == 1){
                            PlayerPrefs.SetInt("Aim", 2);
                            movingTime = 0;
                            PlayerPrefs.SetInt("Zoom", 1);
                        }

                        gunHanddle.Zoom();
                        gunHanddle.ZoomAdjust(1);
                    }
                }

                //GameOver
                if (game_Over) {
                    // On game over no bonus is computed, so missionBonusScore and timeBonus stay
                    // 0. The count-up finishes at once, and the total shown is the saved Cash.
                    GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bgGameOver);
                    GUI.DrawTexture(new Rect(originalWidth / 2 - 231, 90, 462, 93), bgTitleGameOver);

                    if (showMissionBonusScore < missionBonusScore) {
                        showMissionBonusScore++;
                        is_showTotalScore = false;
                    }else{
                        is_showTotalScore = true;
                    }

                    GUI.Label(new Rect(400, 220, 199, 68), "Remaining Time :" + (timeBonus/5), gameCompleteTextStyle);
                    GUI.Label(new Rect(400, 310, 199, 68), "Time Bonus :" + showTimeBonusScore, gameCompleteTextStyle);
                    GUI.Label(new Rect(400, 400, 199, 68), "Mission Bonus :" + showMissionBonusScore, gameCompleteTextStyle);
                    GUI.Label(new Rect(400, 490, 199, 68), "Total Score :" + PlayerPrefs.GetInt("Cash"), gameCompleteTextStyle);

                    // Time.timeScale keeps its value across scene loads, so every exit from a
                    // frozen screen sets it back to 1.
                    if (GUI.Button(new Rect(550, 600, 199, 68), string.Empty, restartButton)) {
                        Application.LoadLevel(Application.loadedLevel);
                        Time.timeScale = 1;
                    }


                    if (GUI.Button(new Rect(300, 600, 199, 68), string.Empty, menuButton)) {
                        Application.LoadLevel("mainmenu");
                        Time.timeScale = 1;
                    }



                }
                //Pause
                if (!game_Over && !level_Complete && !game_pause && !donot_Show) {
                    // donot_Show hides this button once every enemy is dead, so the game cannot be
                    // paused in the second before the complete screen appears.
                    if (GUI.Button(new Rect(originalWidth - 80, 75, 89, 100) , string.Empty , pauseButton)) {
                        Time.timeScale = 0;
                        game_pause = true;
                        Heyzap.HZVideoAd.Show ();
                        Heyzap.HZIncentivizedAd.Show ();

                    }
                }

                //GamePause
                if (game_pause) {
                    // The pause panel is centred in design space: (1024 - 587) / 2 gives x 218.5,
                    // and (768 - 476) / 2 gives y 146.
                    GUI.DrawTexture(new Rect((originalWidth - 587) / 2, (originalHeight - 476) / 2, 587, 476), bgPause);

                    if (GUI.Button(new Rect(410, 280, 199, 68), string.Empty, resumeButton)) {
                        Time.timeScale = 1;
                        game_pause = false;
                    }

                    if (GUI.Button(new Rect(410, 380, 199, 68), string.Empty, restartButton)) {
                        Time.timeScale = 1;
                        Application.LoadLevel(Application.loadedLevel);

                    }

                    if (GUI.Button(new Rect(410, 480, 199, 68), string.Empty, menuButton)) {
                        Application.LoadLevel("mainmenu");
                        Time.timeScale = 1;
                    }

                }
                //Level_Complete
                if (level_Complete) {

                    // This block repeats on every GUI event while the screen is up, so
                    // is_ScoreAdded keeps the Cash credit to one time. Scoring must run before
                    // Load_NextLevel below, because both read SelectLevel and Load_NextLevel
                    // increments it.
                    if(!is_ScoreAdded){
                        is_ScoreAdded = true;

                        Scoring();

                        //Time need to count for Add Coin
                        timeBonus = (int)timeCount * 5;
                        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + timeBonus);
                    }

                    GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bgMissionComplete);
                    GUI.DrawTexture(new Rect(originalWidth / 2 - 231, 90, 462, 93), bgTitleMissionComplete);

                    // Example: clearing level 3 sets the bonus to 300, so the displayed value
                    // needs 300 OnGUI calls to catch up before the total and FreeCoin appear.
                    if (showMissionBonusScore < missionBonusScore) {
                        showMissionBonusScore++;
                        is_showTotalScore = false;
                    }else{
                        is_showTotalScore = true;
                    }

                    // The time bonus counts up too, but it does not decide when the total appears.
                    if(showTimeBonusScore < timeBonus){
                        showTimeBonusScore ++;
                    }

                    GUI.Label(new Rect(400, 220, 199, 68), "Remaining Time :" + (timeBonus/5), gameCompleteTextStyle);
                    GUI.Label(new Rect(400, 310, 199, 68), "Time Bonus :" + showTimeBonusScore, gameCompleteTextStyle);
                    GUI.Label(new Rect(400, 400, 199, 68), "Mission Bonus :" + showMissionBonusScore, gameCompleteTextStyle);

                    if (is_showTotalScore) {
                        GUI.Label(new Rect(400, 490, 199, 68), "Total Score :" + PlayerPrefs.GetInt("Cash"), gameCompleteTextStyle);
                    }

                    // From here on, SelectLevel holds the number of the next level, not the one
                    // just played.
                    if(!nextLevelOccur){
                        Load_NextLevel();
                        nextLevelOccur = true;
                    }

                    // Runs after the increment, so SelectLevel 5 here means level 4 has just been
                    // cleared.
                    MissionCongratesAlert();

                    // The Next button is offered only while the advanced level is 8 or below.
                    if (PlayerPrefs.GetInt("SelectLevel") <= 8) {

                        // SelectLevel has already been advanced, so finishing level 8 leaves it at
                        // 9 and hides this button.
                        if (GUI.Button(new Rect(550, 600, 199, 68), string.Empty, nextButton)) {
                            Time.timeScale = 1;
                            // The mission-clear flag is written only when leaving this screen, so
                            // the alert keeps showing while the screen is up.
                            MissionCongratesDistory();
                            Application.LoadLevel("Game");
                        }
                    }

                    // A value of 8 here means level 7 has just been cleared.
                    if (PlayerPrefs.GetInt("SelectLevel") == 8) {
                        if (GUI.Button(new Rect(300, 600, 199, 68), string.Empty, menuButton)) {
                            MissionCongratesDistory();
                            Application.LoadLevel("mainmenu");
                            Time.timeScale = 1;
                        }
                    }else {

                        if (GUI.Button(new Rect(300, 600, 199, 68), string.Empty, menuButton)) {
                            MissionCongratesDistory();
                            Application.LoadLevel("mainmenu");
                            Time.timeScale = 1;
                        }
                    }
                }

                if (!game_pause && !level_Complete && !game_Over) {
                    // The bar is drawn 60 high inside the 65-high background, with the same left
                    // edge, so its width shows the health left.
                    GUI.DrawTexture(new Rect(0, 77.5f, 265, 65), bgHealth);
                    GUI.DrawTexture(new Rect(0, 77.5f, health, 60), health_Bar);
                }

            }

            // Live HUD: kills against the total enemy count, and the remaining time.
            if (startGame && !game_pause && !game_Over && !level_Complete) {
                //Enemy Remaining
                GUI.DrawTexture(new Rect(0, 170, 195, 65), enemiesBackground);
                GUI.DrawTexture(new Rect(originalWidth / 2 - 60 , 90, 175, 65), timerBackground);
                GUI.Label(new Rect(2 ,180 ,100 ,100), "Enemy:" + score + "/" + EnemyCounter.Totalenemies, enemiesStyle);
                // Rounded to two decimals for display; for example, 42.3187 shows as 42.32.
                GUI.Label(new Rect(originalWidth / 2 ,102 ,200 ,68), string.Empty + System.Math.Round(timeCount, 2), enemiesStyle);
            }
        }

        //End the group
        GUI.matrix = org;


    }

    /// <summary>
    /// Only Android and iPhone count as mobile. Every other platform shoots through OnMouseUp.
    /// </summary>
    bool IsMobile() {
        return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
    }

    /// <summary>
    /// The first wait uses scaled time while play still runs. After timeScale is set to 0, a scaled
    /// wait would never end, so the second wait uses real time before the ads.
    /// </summary>
    private System.Collections.IEnumerator Game_Complete() {
        yield return new WaitForSeconds(1f);
        level_Complete = true;
        Time.timeScale = 0;
        yield return new WaitForSecondsRealtime(0.5f);
        AdShow();
    }

    /// <summary>
    /// show_AD limits this to one call per scene, even if the coroutine were started again.
    /// </summary>
    void AdShow(){
        if(show_AD){
            Heyzap.HZIncentivizedAd.Show ();
            Heyzap.HZVideoAd.Show ();
            show_AD = false;
        }
    }

    /// <summary>
    /// Dispatches on the current mission, 1 to 8. Any other value unlocks nothing and leaves
    /// SelectLevel unchanged.
    /// </summary>
    void Load_NextLevel(){
        switch(PlayerPrefs.GetInt("SelectMission")){
        case 1:
            Un_Lock1();
            break;
        case 2:
            Un_Lock2();
            break;
        case 3:
            Un_Lock3();
            break;
        case 4:
            Un_Lock4();
            break;
        case 5:
            Un_Lock5();
            break;
        case 6:
            Un_Lock6();
            break;
        case 7:
            Un_Lock7();
            break;
        case 8:
            Un_Lock8();
            break;
        }
    }

    /// <summary>
    /// Finds the i that equals SelectLevel, stores i + 1 as the new SelectLevel, and sets that
    /// level's unlock key. Example: level 4 gives SelectLevel 5 and Level_1_5 = 1. A SelectLevel
    /// outside 1 to 8 matches nothing.
    /// </summary>
    void Un_Lock1(){

        for(int i = 1 ; i <= 8 ; i++){
            if(PlayerPrefs.GetInt("SelectLevel") == i) {
                PlayerPrefs.SetInt("SelectLevel" , i + 1);
                PlayerPrefs.SetInt("Level_1_" + (i+1) , 1);
                break;
            }
        }
    }

    /// <summary>
    /// Same steps as Un_Lock1, using the Level_2_ key prefix.
    /// </summary>
    void Un_Lock2(){

        for(int i = 1 ; i <= 8 ; i++){
            if(PlayerPrefs.GetInt("SelectLevel") == i) {
                PlayerPrefs.SetInt("SelectLevel" , i + 1);
                PlayerPrefs.SetInt("Level_2_" + (i+1) , 1);
                break;
            }
        }
    }

    /// <summary>
    /// Same steps as Un_Lock1, using the Level_3_ key prefix.
    /// </summary>
    void Un_Lock3(){

        for(int i = 1 ; i <= 8 ; i++){
            if(PlayerPrefs.GetInt("SelectLevel") == i) {
                PlayerPrefs.SetInt("SelectLevel" , i + 1);
                PlayerPrefs.SetInt("Level_3_" + (i+1) , 1);
                break;
            }
        }
    }

    /// <summary>
    /// Same steps as Un_Lock1, using the Level_4_ key prefix.
    /// </summary>
    void Un_Lock4(){

        for(int i = 1 ; i <= 8 ; i++){
            if(PlayerPrefs.GetInt("SelectLevel") == i) {
                PlayerPrefs.SetInt("SelectLevel" , i + 1);
                PlayerPrefs.SetInt("Level_4_" + (i+1) , 1);
                break;
            }
        }
    }

    /// <summary>
    /// Same steps as Un_Lock1, using the Level_5_ key prefix.
    /// </summary>
    void Un_Lock5(){

        for(int i = 1 ; i <= 8 ; i++){
            if(PlayerPrefs.GetInt("SelectLevel") == i) {
                PlayerPrefs.SetInt("SelectLevel" , i + 1);
                PlayerPrefs.SetInt("Level_5_" + (i+1) , 1);
                break;
            }
        }
    }

    /// <summary>
    /// Same steps as Un_Lock1, using the Level_6_ key prefix.
    /// </summary>
    void Un_Lock6(){

        for(int i = 1 ; i <= 8 ; i++){
            if(PlayerPrefs.GetInt("SelectLevel") == i) {
                PlayerPrefs.SetInt("SelectLevel" , i + 1);
                PlayerPrefs.SetInt("Level_6_" + (i+1) , 1);
                break;
            }
        }
    }

    /// <summary>
    /// Same steps as Un_Lock1, using the Level_7_ key prefix, and it also logs the level saved.
    /// </summary>
    void Un_Lock7(){
        for(int i = 1 ; i <= 8 ; i++){
            if(PlayerPrefs.GetInt("SelectLevel") == i) {
                PlayerPrefs.SetInt("SelectLevel" , i + 1);
                Debug.Log("Yai Lo .. Â§: Saved :" + (i + 1));
                PlayerPrefs.SetInt("Level_7_" + (i+1) , 1);
                break;
            }
        }

    }

    /// <summary>
    /// Same steps as Un_Lock1, using the Level_8_ key prefix, and it also logs the level saved.
    /// </summary>
    void Un_Lock8(){

        for(int i = 1 ; i <= 8 ; i++){
            if(PlayerPrefs.GetInt("SelectLevel") == i) {
                PlayerPrefs.SetInt("SelectLevel" , i + 1);
                Debug.Log("Yai Lo .. Â§: Saved :" + (i + 1));
                PlayerPrefs.SetInt("Level_8_" + (i+1) , 1);
                break;
            }
        }
    }

    /// <summary>
    /// Draws the unlock notice only while this mission's clear flag is still 0 and SelectLevel is
    /// exactly 5. It is called on every GUI event, so it needs no stored state.
    /// </summary>
    void MissionCongratesAlert(){

        switch(PlayerPrefs.GetInt("SelectMission")){
        case 1:
            if(PlayerPrefs.GetInt("MissionClear_01") == 0 && PlayerPrefs.GetInt("SelectLevel") == 5){
                GUI.Label(new Rect(originalWidth/ 2 - 150 , originalHeight/ 2 - 130 , 400 , 100), "Next Mission UnLocked ! ", textstyle);
            }
            break;

        case 2:
            if(PlayerPrefs.GetInt("MissionClear_02") == 0 && PlayerPrefs.GetInt("SelectLevel") == 5){
                GUI.Label(new Rect(originalWidth/ 2 - 150 , originalHeight/ 2 - 130 , 400 , 100), "Next Mission UnLocked ! ", textstyle);
            }
            break;

        case 3:
            if(PlayerPrefs.GetInt("MissionClear_03") == 0 && PlayerPrefs.GetInt("SelectLevel") == 5){
                GUI.Label(new Rect(originalWidth/ 2 - 150 , originalHeight/ 2 - 130 , 400 , 100), "Next Mission UnLocked ! ", textstyle);
            }
            break;
        case 4:
            if(PlayerPrefs.GetInt("MissionClear_04") == 0 && PlayerPrefs.GetInt("SelectLevel") == 5){
                GUI.Label(new Rect(originalWidth/ 2 - 150 , originalHeight/ 2 - 130 , 400 , 100), "Next Mission UnLocked ! ", textstyle);
            }
            break;
        case 5:
            if(PlayerPrefs.GetInt("MissionClear_05") == 0 && PlayerPrefs.GetInt("SelectLevel") == 5){
                GUI.Label(new Rect(originalWidth/ 2 - 150 , originalHeight/ 2 - 130 , 400 , 100), "Next Mission UnLocked ! ", textstyle);
            }
            break;
        case 6:
            if(PlayerPrefs.GetInt("MissionClear_06") == 0 && PlayerPrefs.GetInt("SelectLevel") == 5){
                GUI.Label(new Rect(originalWidth/ 2 - 150 , originalHeight/ 2 - 130 , 400 , 100), "Next Mission UnLocked ! ", textstyle);
            }
            break;
        case 7:
            if(PlayerPrefs.GetInt("MissionClear_07") == 0 && PlayerPrefs.GetInt("SelectLevel") == 5){
                GUI.Label(new Rect(originalWidth/ 2 - 150 , originalHeight/ 2 - 130 , 400 , 100), "Next Mission UnLocked ! ", textstyle);
            }
            break;
        case 8:
            if(PlayerPrefs.GetInt("MissionClear_08") == 0 && PlayerPrefs.GetInt("SelectLevel") == 5){
                GUI.Label(new Rect(originalWidth/ 2 - 150 , originalHeight/ 2 - 130 , 400 , 100), "Next Mission UnLocked ! ", textstyle);
            }
            break;
        }

    }

    /// <summary>
    /// Sets the current mission's clear flag once SelectLevel is 5 or more, which stops the alert
    /// above from showing again in later plays.
    /// </summary>
    void MissionCongratesDistory(){
        switch(PlayerPrefs.GetInt("SelectMission")){
        case 1:
            if(PlayerPrefs.GetInt("SelectLevel") >= 5)
            {
                PlayerPrefs.SetInt("MissionClear_01" , 1);
            }

            break;

        case 2:
            if(PlayerPrefs.GetInt("SelectLevel") >= 5)
            {
                PlayerPrefs.SetInt("MissionClear_02" , 1);
            }

            break;

        case 3:
            if(PlayerPrefs.GetInt("SelectLevel") >= 5)
            {
                PlayerPrefs.SetInt("MissionClear_03" , 1);
            }

            break;
        case 4:
            if(PlayerPrefs.GetInt("SelectLevel") >= 5)
            {
                PlayerPrefs.SetInt("MissionClear_04" , 1);
            }
            break;
        case 5:
            if(PlayerPrefs.GetInt("SelectLevel") >= 5)
            {
                PlayerPrefs.SetInt("MissionClear_05" , 1);
            }

            break;
        case 6:
            if(PlayerPrefs.GetInt("SelectLevel") >= 5)
            {
                PlayerPrefs.SetInt("MissionClear_06" , 1);
            }

            break;
        case 7:
            if(PlayerPrefs.GetInt("SelectLevel") >= 5)
            {
                PlayerPrefs.SetInt("MissionClear_07" , 1);
            }

            break;
        case 8:
            if(PlayerPrefs.GetInt("SelectLevel") >= 5)
            {
                PlayerPrefs.SetInt("MissionClear_08" , 1);
            }
            break;
        }


    }

    /// <summary>
    /// Awards the fixed bonus for the level just played and adds it to Cash. Levels 1 to 8 pay 200,
    /// 250, 300, 300, then 350. Any other level pays nothing and leaves the bonus at 0.
    /// </summary>
    void Scoring(){
        switch(PlayerPrefs.GetInt("SelectLevel")){
        case 1:
            missionBonusScore = 200;
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionBonusScore);
            break;

        case 2:
            missionBonusScore = 250;
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionBonusScore);
            break;

        case 3:
            missionBonusScore = 300;
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionBonusScore);
            break;

        case 4:
            missionBonusScore = 300;
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionBonusScore);
            break;

        case 5:
            missionBonusScore = 350;
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionBonusScore);
            break;

        case 6:
            missionBonusScore = 350;
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionBonusScore);
            break;

        case 7:
            missionBonusScore = 350;
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionBonusScore);
            break;

        case 8:
            missionBonusScore = 350;
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionBonusScore);
            break;
        }
    }

    /// <summary>
    /// Time limit in seconds for levels 1 to 8, from 60 up to 111.
    /// </summary>
    void Set_Time(){
        switch(PlayerPrefs.GetInt("SelectLevel")){
        case 1:
            timeCount = 60f;
            break;

        case 2:
            timeCount = 66f;
            break;

        case 3:
            timeCount = 70f;
            break;

        case 4:
            timeCount = 80f;
            break;

        case 5:
            timeCount = 90f;
            break;

        case 6:
            timeCount = 100f;
            break;

        case 7:
            timeCount = 111f;
            break;
    
        case 8:
            timeCount = 111f;
            break;
        }
    }

    /// <summary>
    /// An FX preference of 0, which is also the value returned for an unset key, means sound
    /// effects are on.
    /// </summary>
    void PlayerDeathSound(){
        if (PlayerPrefs.GetInt("FX") == 0) {
            GetComponent<AudioSource>().PlayOneShot(playerDeathSound);
        }
    }
}
