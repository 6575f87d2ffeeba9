/*
 * Runs one board scene of a grid game: pieces sit on line crossings, and a player presses the
 * KYOEN button, selects four pieces and is judged on whether they share one line or one circle.
 * Awake builds paused pulse tweens. Start picks the stage colour, fades in, draws the grid through
 * MapDimention and, in single play, loads the stage's pieces and hint cells. The `situation` field
 * gates input: TouchCircle places pieces in multiplayer or toggles selected pieces, and
 * PointOutMethod opens the selection and then runs KyoenCheck and its circle test KyoenCheck2.
 * Results play as DOTween light trails that end in the clear panel, the multiplayer ranking
 * labels, or ReturnToPlayerFromPointOut, which resets the board; the Circle grid, Circle_count,
 * circleInfomation and PointOutNumber are shared by all of these, and cells and badges are found
 * by the names "Circle{x}_{y}" and "ImagePlayer_{n}".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using DG.Tweening;
using TMPro;

namespace zentefen
{

	/// <summary>
	/// Unity adds both components when this one is attached; Start reads StageInfomation through
	/// GetComponent for the grid size, pieces and hint cells, so the attribute keeps that lookup
	/// from coming back empty.
	/// </summary>
	[RequireComponent(typeof(StageInfomation))]
	[RequireComponent(typeof(UnityAdsScript))]
	public class GameManager : MonoBehaviour
	{
		//----------マテリアル----------
		[SerializeField] private Material fadeMaterial;

		//----------キャンバス----------
		[SerializeField] private GameObject CanvasObject;
		/// <summary>
		/// Parent of the light heads; Write_LightCricle2 later finds them here by the names
		/// ImageLight1 and ImageLight2, so no other child should carry those names while a ranking
		/// animation runs.
		/// </summary>
		[SerializeField] private GameObject CanvasLightObject;
		/// <summary>
		/// Holds the grid lines built in MapDimention, kept apart from CanvasObject, which holds
		/// the pieces and player badges.
		/// </summary>
		[SerializeField] private GameObject CanvasFloorObject;
		/// <summary>
		/// Switched on just before each fade-out so the fade material covers the board while the
		/// next scene loads.
		/// </summary>
		[SerializeField] private GameObject CanvasFade;
		/// <summary>
		/// Parent of the rank labels ("1st", "2nd" and so on) that Write_LightCricle2 spawns at its
		/// origin.
		/// </summary>
		[SerializeField] private GameObject CanvasPlace;
		

		//----------画像----------
		[SerializeField] private GameObject ImageYoko;//縦線、横線を生成する
		[SerializeField] private GameObject ImageTate;//縦線、横線を生成する
		/// <summary>
		/// Prefab for one grid cell; MapDimention makes one per crossing and names it
		/// "Circle{x}_{y}", and every later repaint reaches a cell through GameObject.Find with
		/// that exact name.
		/// </summary>
		[SerializeField] private GameObject ImageCircle;
		/// <summary>
		/// Image behind the KYOEN text; both take the colour of the player in PrePlayerColor and
		/// pulse through ImageKyoenTween and KYOENTween while four pieces are selected.
		/// </summary>
		[SerializeField] private GameObject ImageKyoen;
		[SerializeField] private GameObject KYOEN;
		/// <summary>
		/// Badge prefab, made once per player in multiplayer only and named "ImagePlayer_{index}",
		/// where the index matches the KyoenColor value of that player.
		/// </summary>
		[SerializeField] private GameObject ImagePlayer;
		/// <summary>
		/// Head of a light trail; each result animation makes two copies and adds a TrailRenderer
		/// to each at run time.
		/// </summary>
		[SerializeField] private GameObject ImageLight;
		/// <summary>
		/// Rank label prefab; it needs a TextMeshProUGUI, since Write_LightCricle2 writes the place
		/// text into it.
		/// </summary>
		[SerializeField] private GameObject ImagePlace;

		//----------テキスト----------
		[SerializeField] private GameObject StageNumberObject;
		/// <summary>
		/// Played as indices 0, 1 and 2 by StartSinglePlayerClear, so the array needs at least
		/// three entries, each with a ParticleSystem.
		/// </summary>
		[SerializeField] private GameObject[] HanabiObjects_Single;

		/// <summary>
		/// Activated only in single play by Start; after the last hint DoHint_Method dims it rather
		/// than hiding it.
		/// </summary>
		[SerializeField] private GameObject ImageHint;

		//----------色----------
		private Color color_null = new Color(1.0f, 1.0f, 1.0f, 0f);//透明
		/// <summary>
		/// The green and blue terms are 256/256, which is exactly 1.0, so this is pure opaque
		/// white.
		/// </summary>
		private Color color_white = new Color(1.0f, 256.0f / 256.0f, 256.0f / 256.0f, 1.0f);//白
		/// <summary>
		/// Every "_pre" colour repeats the RGB of its full partner with alpha 80/255, about 0.31;
		/// the two ChangeFromPlayerColorTo methods choose between a pair, dim for unselected or
		/// waiting states and full for active ones.
		/// </summary>
		private Color color_white_pre = new Color(1.0f, 256.0f / 256.0f, 256.0f / 256.0f, 80.0f / 255.0f);//白（少し透明）
		private Color color_black = new Color(0f, 0f, 0f, 1.0f);//黒
		private Color color_red = new Color(1.0f, 83.0f / 255.0f, 83.0f / 255.0f, 1.0f);//赤
        private Color color_red_pre = new Color(1.0f, 83.0f / 255.0f, 83.0f / 255.0f, 80.0f / 255.0f);//赤（少し透明）
        private Color color_blue = new Color(100.0f / 255.0f, 98.0f / 255.0f, 1.0f, 1.0f);//青
        private Color color_blue_pre = new Color(100.0f / 255.0f, 98.0f / 255.0f, 1.0f, 80.0f / 255.0f);//青（少し透明）
        private Color color_yellow = new Color(1.0f, 1.0f, 0.0f, 1.0f);//黄
		private Color color_yellow_pre = new Color(1.0f, 1.0f, 0.0f, 80.0f / 255.0f);//黄（少し透明）
		private Color color_orange = new Color(239.0f / 255.0f, 117.0f / 255.0f, 13.0f / 255.0f, 1.0f);//オレンジ
        private Color color_orange_pre = new Color(239.0f / 255.0f, 117.0f / 255.0f, 13.0f / 255.0f, 80.0f / 255.0f);//オレンジ（少し透明）
        private Color color_green = new Color(0.0f, 128.0f / 255.0f, 0.0f, 1.0f);
        private Color color_green_pre = new Color(0.0f, 128.0f / 255.0f, 0.0f, 80.0f / 255.0f);

        //----------色を保存するため----------
        public enum KyoenColor
        {
			/// <summary>
			/// White is -1, so unlike the other members it is not a valid index into
			/// PlayerColor_Alive or part of a badge name; the colour-mapping methods turn it into
			/// plain or dim white.
			/// </summary>
			White=-1,
			/// <summary>
			/// Red to Green run 0 to 4 and double as player indexes: PlayerColor_Alive[(int)color]
			/// and "ImagePlayer_" + (int)color both rely on these exact values, and badge P1 is
			/// Red.
			/// </summary>
			Red=0,
			Blue=1,
			Yellow=2,
			Orange=3,
			Green=4
        }
		/// <summary>
		/// Whose turn it is; as a field it starts at 0, which is Red, so in multiplayer the red
		/// player moves first, and TouchCircle advances it through ChangePlayerColor after each
		/// placed piece.
		/// </summary>
		private KyoenColor PlayerColor;
		private KyoenColor _kyoenColor = KyoenColor.Blue;
        /// <summary>
        /// Plain pass-through to _kyoenColor with no side effect, unlike PrePlayerColor;
        /// TouchCircle uses it only as a stepping stone for the next turn.
        /// </summary>
        private KyoenColor kyoenColor
		{
            get
            {
                return _kyoenColor;
            }
            set
            {
                _kyoenColor = value;
            }
        }
		private KyoenColor _prePlayerColor;
        /// <summary>
        /// The player who placed the latest piece, and so in multiplayer the one a correct call
        /// eliminates; setting it also tweens the KYOEN image and text to that player's colour.
        /// White has no branch here, so assigning it changes nothing on screen.
        /// </summary>
        private KyoenColor PrePlayerColor
        {
            get
            {
                return _prePlayerColor;
            }
            set
            {
                _prePlayerColor = value;
                if (value == KyoenColor.Red)
                {
					// Circle_count is read at the moment of assignment: TouchCircle increments it
					// before setting this property, so placing the fourth piece (count 3 to 4) is
					// what first shows the button in full colour, since a call needs at least four
					// pieces.
					if (Circle_count >= 4)
					{
						ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_red);
                        ChangeColor2(KYOEN, this.color_red);
                    }
					else
					{
						ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_red_pre);
						ChangeColor2(KYOEN, this.color_red_pre);
                    }
                }
				else if (value == KyoenColor.Blue)
				{
                    if (Circle_count >= 4)
                    {
						ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_blue);
						ChangeColor2(KYOEN, this.color_blue);
                    }
                    else
                    {
                        ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_blue_pre);
                        ChangeColor2(KYOEN, this.color_blue_pre);
                    }
                }
                else if (value == KyoenColor.Yellow)
                {
                    if (Circle_count >= 4)
                    {
                        ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_yellow);
                        ChangeColor2(KYOEN, this.color_yellow);
                    }
                    else
                    {
                        ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_yellow_pre);
                        ChangeColor2(KYOEN, this.color_yellow_pre);
                    }
                }
                else if (value == KyoenColor.Orange)
                {
                    if (Circle_count >= 4)
                    {
                        ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_orange);
                        ChangeColor2(KYOEN, this.color_orange);
                    }
                    else
                    {
                        ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_orange_pre);
                        ChangeColor2(KYOEN, this.color_orange_pre);
                    }
                }
                else if (value == KyoenColor.Green)
                {
                    if (Circle_count >= 4)
                    {
                        ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_green);
                        ChangeColor2(KYOEN, this.color_green);
                    }
                    else
                    {
                        ChangeColor(ImageKyoen.GetComponent<Image>(), this.color_green_pre);
                        ChangeColor2(KYOEN, this.color_green_pre);
                    }
                }
            }
        }
        /// <summary>
        /// Record of placed pieces addressed by index 0 to Circle_count - 1; this class reads index
        /// Circle_count - 1 as the newest piece, and PointOutNumber stores indexes into it rather
        /// than grid coordinates.
        /// </summary>
        [NonSerialized] public CircleInfomation circleInfomation = new CircleInfomation();

        //----------真番----------
        private float DistanceOfLine;//縦、横の棒の、間に入れることが出来る〇の数
		/// <summary>
		/// Horizontal gap between player badges, from 180 for one player down to 100 for five.
		/// </summary>
		private float DistanceOfImagePlayer;
		/// <summary>
		/// With y below, the cell shown as a preview but not yet placed; -1 means no preview, and a
		/// second tap on the same cell confirms the placement.
		/// </summary>
		private int x;//押した〇のindex
		private int y;//押した〇のindex
		/// <summary>
		/// Shared by the fade-in in Start and the fade-outs before scene loads; each tween writes
		/// it into fadeMaterial's "_Threshold" on every update.
		/// </summary>
		private float alpha;//シーンを明るく、暗くするタイミングを決めるのに使ってる
		/// <summary>
		/// Input gate: TouchCircle and PointOutMethod act only in Player or Player_PointOut, so
		/// Player_Check and ReturnToTitle make both ignore input while a result animates or a scene
		/// is leaving.
		/// </summary>
		private enum Situation
        {
			Player,
			Player_Check,
			Player_PointOut,
			ReturnToTitle,
        }
		private Situation situation;
		/// <summary>
		/// Sized to the player count and indexed by KyoenColor value; a correct multiplayer call
		/// sets the caught player's entry to false, and ChangePlayerColor skips false entries when
		/// passing the turn.
		/// </summary>
		private bool[] PlayerColor_Alive;//赤、青、黄、橙、緑がまだ生きてたら、true
		/// <summary>
		/// Starts at the player count, drops by one per elimination in Write_LightCricle2, and
		/// picks the rank text, so the player caught while four remain gets "4th".
		/// </summary>
		private int Player_Alive_Number;//プレイヤーが円を作って生存している数
		[NonSerialized] public bool color_null_flag;
		/// <summary>
		/// Set when a call proves correct; while set, PointOutMethod will not open a new selection
		/// and ReturnToPlayerFromPointOut removes the piece in slot 0. TouchCircle clears it after
		/// the next confirmed placement.
		/// </summary>
		private bool kyoen_push_already;//円以外で円を選び、それの判定中に別の円を作ったら、手順が狂わないように対策。この変数にそれを防ぐ役割をもたせる。

		//----------シングルプレイで使用----------
		private bool SinglePlayer_OneTurn_Flag;//初めて解いた時だけ花火
		/// <summary>
		/// Occupancy grid indexed [x, y], sized MapDimention × MapDimention by MapDimention(); true
		/// marks a placed piece.
		/// </summary>
		private bool[,] Circle;//プレイヤー1の配置を記録、MAP生成
		/// <summary>
		/// Also the count of valid indexes in circleInfomation; loops over pieces run from 0 to
		/// Circle_count - 1.
		/// </summary>
		private int Circle_count;//〇の総数を記録
		/// <summary>
		/// Four slots holding circleInfomation indexes, with -1 meaning empty; a call can be
		/// checked only when none of the four is -1.
		/// </summary>
		private int[] PointOutNumber;//円を形成してるかもしれない〇の情報を入れる
		private float theta;//光の速度に使用
		private float phi;//光の開始角度を決める
		/// <summary>
		/// theta is the swept angle added to and subtracted from phi for the two lights, phi is the
		/// angle from the centre to the slot 0 piece, and r is first the radius in grid units and
		/// then in canvas units.
		/// </summary>
		private float r;//光の半径
		[SerializeField] private Material ImageLightMaterial;//光にマテリアルぶっかけ
		/// <summary>
		/// Set by KyoenCheck to the slot where the third piece on a shared line was found, so
		/// FindCenterForMiss can leave that slot out and still have three points not all on one
		/// line.
		/// </summary>
		private int PointOutNumber_miss_except;//円を形成できてると思ったら、それは勘違いで、PointOutNumber[n]を除いた中で4つ以上並んでいる場合の、配列の場所。

		//----------DOTween----------
		private Tween ImageKyoenTween;
		private Tween KYOENTween;

		//----------設定----------
		[SerializeField] private GameObject CanvasSetting;
		/// <summary>
		/// Its "_blurSizeXY" is tweened from 0 to 0.7 over 0.2 seconds whenever an overlay panel
		/// opens.
		/// </summary>
		[SerializeField] private Material MosaicMaterial;
		[SerializeField] private GameObject CanvasOptions;
		[SerializeField] private GameObject CanvasHowToPlay;
		/// <summary>
		/// How-to-play pages; ChangeHowToPlayPage cycles indexes 0, 1 and 2, so the array needs at
		/// least three entries.
		/// </summary>
		[SerializeField] private GameObject[] HatenaObjects;
		/// <summary>
		/// Index of the page now shown; CloseOptions resets it to 0.
		/// </summary>
		private int HowToPlay_Page;

		[SerializeField] private GameObject CanvasReturnToTitle;
		[SerializeField] private GameObject CanvasRTT;

		/// <summary>
		/// Backdrop of the hint offer; StartHintWindow shows it with CanvasADS and CloseHintWindow
		/// hides both.
		/// </summary>
		[SerializeField] private GameObject CanvasAdver;
		[SerializeField] private GameObject CanvasADS;
		[SerializeField] private GameObject CanvasADS_Text;

		/// <summary>
		/// Text beside the hint button, dimmed with it once the last hint is used.
		/// </summary>
		[SerializeField] private GameObject HintText;
		/// <summary>
		/// With Hint_y, three hint cells filled by StageInfomation.GetCircle; DoHint_Method reads
		/// entry ads_count, so hints are given in array order.
		/// </summary>
		private int[] Hint_x;
		private int[] Hint_y;
		/// <summary>
		/// Hints used so far, from 0 to 3; it is public but not serialized, so other scripts can
		/// read or set it while the inspector cannot.
		/// </summary>
		[NonSerialized] public int ads_count;

        //----------クリア----------
        [SerializeField] private GameObject CanvasSinglePlayerClear;
		[SerializeField] private GameObject CanvasClear;
		[SerializeField] private GameObject CanvasSinglePlayerClearText;
		/// <summary>
		/// Shows "Stage N" on the single-play clear panel.
		/// </summary>
		[SerializeField] private GameObject StageNumberObject_clear;

		[SerializeField] private GameObject CanvasMultiPlayerClear;
		[SerializeField] private GameObject CanvasMultiClear;
		/// <summary>
		/// Shows "Player N" for the winner on the multiplayer clear panel.
		/// </summary>
		[SerializeField] private GameObject CanvasMultiWinText;
		
		/// <summary>
		/// Runs before Start: sets the -1 sentinels and creates both pulse tweens, so later Play
		/// and Pause calls always find a tween.
		/// </summary>
		private void Awake()
        {
			this.PointOutNumber = new int[] { -1, -1, -1, -1 };
			this.x = -1;
			this.y = -1;
			// Three entries to match the three hints; GetCircle in Start receives these arrays by
			// reference.
			this.Hint_x = new int[] { -1, -1, -1 };
			this.Hint_y = new int[] { -1, -1, -1 };
			this.Player_Alive_Number = TheNumberOfPeople.NumberOfPeople;
			this.kyoen_push_already = false;

			// Grows the KYOEN image to 660×120 over 0.8 seconds and back, forever; when paused, a
			// separate 0.5 second tween sets it to 650×110.
			this.ImageKyoenTween = this.ImageKyoen.GetComponent<RectTransform>().DOSizeDelta(new Vector2(660, 120), 0.8f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo)
							  .OnPause(() => this.ImageKyoen.GetComponent<RectTransform>().DOSizeDelta(new Vector2(650, 110), 0.5f));
            // Paused at once so the pulse runs only while four pieces are selected.
            this.ImageKyoenTween.Pause();

            // Same pattern for the text: scale 1.03 and back every 0.8 seconds, returning to 1.0
            // over 0.5 seconds when paused.
            this.KYOENTween = this.KYOEN.GetComponent<RectTransform>().DOScale(new Vector3(1.03f, 1.03f, 1.03f), 0.8f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo)
							  .OnPause(() => this.KYOEN.GetComponent<RectTransform>().DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.5f));
			this.KYOENTween.Pause();
		}
		/// <summary>
		/// Order matters here: MapDimention must run after the grid size is read from
		/// StageInfomation, and GetCircle must run after MapDimention, because that is where the
		/// Circle array is allocated.
		/// </summary>
		void Start()
		{
			this.CanvasSetting.SetActive(false);
			this.CanvasReturnToTitle.SetActive(false);

			//----------色を決める----------
			if (TitleManager.kindOfGame == 1)//シングルプレイの場合
            {
				//ステージごとの色の変化
				this.Circle_count = 4;
				// Stages come in blocks of nine per colour, and the colours repeat every 45
				// stages: stages 1 to 9 give 0 (red), 10 to 18 give 1 (blue), and stage 46 gives
				// (45 / 9) % 5 = 0, red again. Case 0 relies on both player colour fields starting
				// at 0, which is Red.
				switch ((StageSelectManager.StageNumber - 1) / 9%5)
				{
                    case 0:
						this.ImageKyoen.GetComponent<Image>().color = this.color_red;
						this.KYOEN.GetComponent<TextMeshProUGUI>().color = this.color_red;
                        break;
					case 1:
                        // Setting PrePlayerColor starts a 0.5 second colour tween to the same
                        // colour the next lines assign directly, so the button shows blue either
                        // way.
                        this.PrePlayerColor = KyoenColor.Blue;
                        this.PlayerColor = KyoenColor.Blue;
                        this.ImageKyoen.GetComponent<Image>().color = this.color_blue;
                        this.KYOEN.GetComponent<TextMeshProUGUI>().color = this.color_blue;
                        break;
					case 2:
                        this.ImageKyoen.GetComponent<Image>().color = this.color_yellow;
                        this.KYOEN.GetComponent<TextMeshProUGUI>().color = this.color_yellow;
						this.PrePlayerColor = KyoenColor.Yellow;
						this.PlayerColor = KyoenColor.Yellow;
                        break;
					case 3:
                        this.ImageKyoen.GetComponent<Image>().color = this.color_orange;
                        this.KYOEN.GetComponent<TextMeshProUGUI>().color = this.color_orange;
                        this.PrePlayerColor = KyoenColor.Orange;
                        this.PlayerColor = KyoenColor.Orange;
                        break;
					case 4:
                        this.ImageKyoen.GetComponent<Image>().color = this.color_green;
                        this.KYOEN.GetComponent<TextMeshProUGUI>().color = this.color_green;
                        this.PrePlayerColor = KyoenColor.Green;
						PlayerColor = KyoenColor.Green;
                        break;
				}

				//----------サジェスト機能開放----------
				this.ImageHint.SetActive(true);

				//----------花火演出（初回だけ）----------
				this.SinglePlayer_OneTurn_Flag = true;

				// Back to 0 so GetCircle can count the stage's pieces from scratch.
				this.Circle_count = 0;
            }

			// The threshold starts at 0 and is raised to 1 over half a second through `alpha`,
			// which is copied into the material on each update.
			this.fadeMaterial.SetFloat("_Threshold", 0);
			DOTween.To(() => this.alpha
								, (float _alpha) => this.alpha = _alpha
								, 1.0f
								, 0.5f).SetEase(Ease.Linear)//Easeは傾向ぐらいのニュアンス
								.OnUpdate(() => this.fadeMaterial.SetFloat("_Threshold", this.alpha));

			// Single play takes the grid size from the stage data; multiplayer keeps the size
			// already stored in SelectManager.
			if (TheNumberOfPeople.NumberOfPeople < 2)
			{
				SelectManager.MapDimention = this.gameObject.GetComponent<StageInfomation>().GetMapDimention();
			}
			this.MapDimention();

			if (TheNumberOfPeople.NumberOfPeople < 2)
			{
				this.gameObject.GetComponent<StageInfomation>().GetCircle(ref this.Circle
																		  ,ref this.Circle_count
																		  ,ref this.Hint_x
																		  ,ref this.Hint_y);
				// Stage 1 opens the how-to-play panel after 0.6 seconds, by which time the 0.5
				// second fade-in has ended.
				if(StageSelectManager.StageNumber == 1)
                {
					StartCoroutine(DelayMethod(0.6f, () =>
                    {
						StartHowToPlay_tyokusetu();
                    }));
                }
			}
		}
		
		void Update()
		{

        }
		/// <summary>
		/// Called with the tapped cell's image and grid position. In Player state during
		/// multiplayer, a first tap previews a cell and a second tap on it places a piece; in
		/// Player_PointOut state, a tap on a piece adds it to or removes it from the four-slot
		/// selection. In single play nothing is placed, since the stage supplies all pieces.
		/// </summary>
		public void TouchCircle(Image image, int x, int y)//Circle5_5、Circle8_8など。
		{
			if (this.situation == Situation.Player && TheNumberOfPeople.NumberOfPeople >= 2)
			{
				
				// Same cell as the preview, so this tap confirms the piece.
				if (this.x == x && this.y == y)
				{
					GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
					// Marks the grid and records the piece with the mover's colour; Circle_count
					// is raised after these writes, so the new piece is read at index Circle_count
					// - 1 and the one before it at Circle_count - 2.
					this.Circle[x, y] = true;
					this.circleInfomation.Set_x(x);
					this.circleInfomation.Set_y(y);
					this.circleInfomation.Set_color(this.PlayerColor);//どのプレイヤーかの情報を入れる。
					this.Circle_count++;
					// Player_Check lasts only until the end of this branch, where the state is set
					// back to Player within the same call.
					this.situation = Situation.Player_Check;

					// The newest piece is shown white, so the previous one is tweened to its
					// owner's colour once it is no longer newest. This is skipped for the very
					// first piece and right after a correct call, because
					// ReturnToPlayerFromPointOut has then already repainted every piece in its
					// owner's colour.
					if (this.Circle_count != 1 && !this.kyoen_push_already)
					{
						this.ChangeColor(GameObject.Find("Circle" + this.circleInfomation.Get_x(this.Circle_count - 2) + "_" + this.circleInfomation.Get_y(this.Circle_count - 2)).GetComponent<Image>(), this.ChangeFromPlayerColorToColor(PrePlayerColor));
					}
					// The new piece fills in from 0 while fading to white over half a second.
					this.CircleSpawnAnimation(image, this.color_white);
				
					if (TheNumberOfPeople.NumberOfPeople >= 2)
					{
						// Dims the mover's badge before the turn passes.
						this.ChangeColor(GameObject.Find("ImagePlayer_" + (int)this.PlayerColor).GetComponent<Image>(), this.ChangeFromPlayerColorToPreColor(this.PlayerColor));
						this.ChangeColor2(GameObject.Find("ImagePlayer_" + (int)this.PlayerColor).transform.Find("Player").gameObject, this.ChangeFromPlayerColorToPreColor(PlayerColor));
					}
                    // Order matters: PrePlayerColor must take the mover before PlayerColor
                    // advances, since a later correct call eliminates PrePlayerColor and its
                    // setter recolours the KYOEN button to the mover.
                    this.PrePlayerColor = PlayerColor;
                    // Next living player; with three players and Blue out, Red passes to Yellow.
                    this.kyoenColor = this.ChangePlayerColor(PlayerColor);
					this.PlayerColor = kyoenColor;
					this.kyoen_push_already = false;

					if (TheNumberOfPeople.NumberOfPeople >= 2)
					{
						// Lights the badge of the player who moves next.
						this.ChangeColor(GameObject.Find("ImagePlayer_" + (int)this.PlayerColor).GetComponent<Image>(), this.ChangeFromPlayerColorToColor(this.PlayerColor));
						this.ChangeColor2(GameObject.Find("ImagePlayer_" + (int)this.PlayerColor).transform.Find("Player").gameObject, this.ChangeFromPlayerColorToColor(this.PlayerColor));
					}
					this.situation = Situation.Player;
					
					// Clears the preview so the next tap starts a new one.
					this.x = -1;
					this.y = -1;
				}
				else
				{
					// A tap on an occupied cell only plays the cancel sound; an empty cell becomes
					// the new preview.
					if (!this.Circle[x, y])
					{
						if (this.x != -1)
						{
							// The old preview is cleared only if it still holds no piece.
							if (!this.Circle[this.x, this.y])
							{
								GameObject.Find("Circle" + this.x + "_" + this.y).GetComponent<CircleManager>().Color_Change_Null();
							}
						}
						// A full, dim white fill marks the preview.
						image.fillAmount = 1.0f;
						image.color = this.color_white_pre;
						this.x = x;
						this.y = y;
					}
					GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_CancelSE();
				}
			}
			else if (this.situation == Situation.Player_PointOut)
			{
				// In selection mode only cells holding a piece react.
				if (this.Circle[x, y])
				{
					// In multiplayer the newest piece is locked into slot 0 by PointOutMethod, so
					// a tap on it cancels the whole selection in the branch below instead of
					// toggling it; in single play any piece can be toggled.
					if (TheNumberOfPeople.NumberOfPeople < 2 || this.circleInfomation.Get_x(this.Circle_count - 1) != x || this.circleInfomation.Get_y(this.Circle_count - 1) != y)
					{
						bool removed = false;
						// First pass: if the tapped piece is already selected, clear its slot and
						// dim it again; setting number to 4 ends the loop after the match.
						for (int number = 0; number < 4; number++)
						{
							if (this.circleInfomation.Get_x(this.PointOutNumber[number]) == x && this.circleInfomation.Get_y(this.PointOutNumber[number]) == y)
							{
								Debug.Log("登録削除");
								GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_CancelSE();
								removed = true;
								GameObject.Find("Circle" + x + "_" + y).GetComponent<Image>().color = this.ChangeFromPlayerColorToPreColor(this.circleInfomation.Get_color(this.PointOutNumber[number]));
								// Finds whether all four slots were full before this removal; if
								// so, the selection drops from four to three, so the button dims
								// and stops pulsing.
								for (int i = 0; i < 4; i++)
								{
									if (this.PointOutNumber[i] == -1)
									{
										break;
									}
									else if (i == 3)
									{
										this.ChangeColor(this.ImageKyoen.GetComponent<Image>(), this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor));
										this.ChangeColor2(this.KYOEN, this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor));
										this.ImageKyoenTween.Pause();
										this.KYOENTween.Pause();
									}
								}
								this.PointOutNumber[number] = -1;
								number = 4;
							}
						}
						// Second pass: put the piece into the first empty slot. If all four slots
						// are full, no slot is -1 and the tap does nothing.
						if (!removed)
						{
							for (int number = 0; number < 4; number++)
							{
								if (this.PointOutNumber[number] == -1)
								{
									// Looks up the piece's circleInfomation index by matching its
									// coordinates.
									for (int i = 0; i < this.Circle_count; i++)
									{
										if (this.circleInfomation.Get_x(i) == x && this.circleInfomation.Get_y(i) == y)
										{
											this.PointOutNumber[number] = i;
											Debug.Log("登録" + this.circleInfomation.Get_x(this.PointOutNumber[number])
																+ " "
																+ this.circleInfomation.Get_y(this.PointOutNumber[number]));
											GameObject.Find("Circle" + x + "_" + y).GetComponent<Image>().color = this.ChangeFromPlayerColorToColor(this.circleInfomation.Get_color(this.PointOutNumber[number]));
											GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_CancelSE();
											// If this addition filled the fourth slot, the button
											// turns full colour and starts pulsing to show a call
											// can be made.
											for (int j = 0; j < 4; j++)
											{
												if (this.PointOutNumber[j] == -1)
												{
													break;
												}
												else if (j == 3)
												{
													this.ChangeColor(this.ImageKyoen.GetComponent<Image>(), this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
													this.ChangeColor2(this.KYOEN, this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
													this.ImageKyoenTween.Play();
													this.KYOENTween.Play();
												}
											}
											// Both assignments end the two loops, so one tap fills
											// one slot.
											number = 4;
											i = this.Circle_count;
										}
									}
								}
							}
						}
					}
					else if (TheNumberOfPeople.NumberOfPeople >= 2)
					{
						GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_CancelSE();
						for (int i = 0; i < this.Circle_count; i++)
						{
							GameObject.Find("Circle" + this.circleInfomation.Get_x(i) + "_" + this.circleInfomation.Get_y(i)).GetComponent<Image>().color = this.ChangeFromPlayerColorToColor(this.circleInfomation.Get_color(i));
						}
						this.PointOutNumber = new int[] { -1, -1, -1, -1 };
						// The dim colours are set at once and then tweened to full colour over
						// half a second.
						this.ImageKyoen.GetComponent<Image>().color = this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor);
						this.KYOEN.GetComponent<TextMeshProUGUI>().color = this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor);
						this.ChangeColor(this.ImageKyoen.GetComponent<Image>(), this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
						this.ChangeColor2(this.KYOEN, this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
						this.ImageKyoenTween.Pause();
						this.KYOENTween.Pause();
						this.situation = Situation.Player;
					}
				}
			}
		}

		/// <summary>
		/// Handler of the KYOEN button. From Player state it opens selection; from Player_PointOut
		/// it checks the call when four pieces are selected, or cancels the selection otherwise.
		/// </summary>
		public void PointOutMethod()
		{
			// Needs at least four pieces and no correct call still being resolved.
			if (this.situation == Situation.Player && this.Circle_count >= 4 && !this.kyoen_push_already)
			{
				GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
				// All pieces are dimmed so the selected ones stand out when they return to full
				// colour.
				for (int i = 0; i < this.Circle_count; i++)
				{
					GameObject.Find("Circle" + this.circleInfomation.Get_x(i) + "_" + this.circleInfomation.Get_y(i)).GetComponent<Image>().color = this.ChangeFromPlayerColorToPreColor(this.circleInfomation.Get_color(i));
				}
				this.situation = Situation.Player_PointOut;
				this.ChangeColor(this.ImageKyoen.GetComponent<Image>(), this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor));
				this.ChangeColor2(this.KYOEN, this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor));
				
				// Drops any unconfirmed preview, since placement stops during selection.
				if (this.x != -1)
				{
					GameObject.Find("Circle" + this.x + "_" + this.y).GetComponent<CircleManager>().Color_Change_Null();
					this.x = -1;
					this.y = -1;
				}
				
				// In multiplayer the call must include the latest piece, so its index goes into
				// slot 0 and is shown in full colour; TouchCircle will not let it be removed.
				if (TheNumberOfPeople.NumberOfPeople >= 2)
				{
					this.PointOutNumber[0] = this.Circle_count - 1;
					Debug.Log("登録" + this.circleInfomation.Get_x(this.PointOutNumber[0])
											+ " "
											+ this.circleInfomation.Get_y(this.PointOutNumber[0]));
					Debug.Log(x + " " + y);
					GameObject.Find("Circle" + this.circleInfomation.Get_x(this.Circle_count-1) + "_" + this.circleInfomation.Get_y(this.Circle_count-1)).GetComponent<Image>().color = this.ChangeFromPlayerColorToColor(this.circleInfomation.Get_color(this.PointOutNumber[0]));
				}
			}
			else if (this.situation == Situation.Player_PointOut)
			{
				// True only when none of the four slots is -1.
				bool can_push = false;
				for (int i = 0; i < 4; i++)
				{
					if (this.PointOutNumber[i] == -1)
					{
						break;
					}
					else if (i == 3)
					{
						can_push = true;
					}
				}
				if (can_push)
				{
					// Blocks further taps and button presses until the result animation hands
					// control back.
					this.situation = Situation.Player_Check;

					// These locals shadow the preview fields; KyoenCheck fills x and y with the
					// circle centre in grid units, and circle1 and circle2 with the ends of a
					// shared line.
					float x = 0, y = 0;
					float circle1_x = 0, circle1_y = 0;
					float circle2_x = 0, circle2_y = 0;
					bool kyoen_flag_line = false;
					bool kyoen_flag_circle = false;
					// In single play a wrong call only costs the completion record; in multiplayer
					// a correct call also eliminates the player who placed the last piece.
					if (TheNumberOfPeople.NumberOfPeople < 2)
					{
						if (this.KyoenCheck(ref x, ref y, ref kyoen_flag_line, ref kyoen_flag_circle, ref circle1_x, ref circle1_y, ref circle2_x, ref circle2_y))
						{
							this.kyoen_push_already = true;
							GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_clear_touch_SE();
							// Circle results get the orbiting light, line results the light
							// running along the line.
							if (kyoen_flag_circle)
                            {
                                Debug.Log("みっけ");
                                this.Write_LightCricle(x, y);
							}
							else if (kyoen_flag_line)
                            {
                                Debug.Log("みっけ");
                                this.Write_LightLine(x, y, circle1_x, circle1_y, circle2_x, circle2_y);
							}
						}
						else
						{
                            Debug.LogFormat("みっけじゃないぞ～");
                            GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_CancelSE();
							// After any wrong call the stage can no longer count as completed on
							// this attempt.
							this.SinglePlayer_OneTurn_Flag = false;
							this.Write_Light_Miss(x,y);
						}
					}
					else if (this.KyoenCheck(ref x ,ref y, ref kyoen_flag_line, ref kyoen_flag_circle, ref circle1_x, ref circle1_y, ref circle2_x, ref circle2_y))
					{
						this.kyoen_push_already = true;
						GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_clear_touch_SE();
						if (kyoen_flag_circle)
						{
							Debug.Log("みっけ");
							this.Write_LightCricle(x, y);
						}
						else if (kyoen_flag_line)
						{
							Debug.Log("みっけ");
							this.Write_LightLine(x, y, circle1_x, circle1_y, circle2_x, circle2_y);
						}
						Debug.Log((int)this.PrePlayerColor + " がDeadしました！");
						Debug.Log((int)this.PlayerColor + " の番です！");
						// PrePlayerColor placed the last piece, so that player is out, and
						// ChangePlayerColor skips them from now on.
						this.PlayerColor_Alive[(int)this.PrePlayerColor] = false;
					}
					else
					{
						Debug.LogFormat("みっけじゃないぞ～");
						GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_CancelSE();
						this.Write_Light_Miss(x, y);
					}
				}
				else
				{
					// Fewer than four selected: pressing the button again cancels selection and
					// restores all colours.
					GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_CancelSE();
					for (int i = 0; i < this.Circle_count; i++)
					{
						GameObject.Find("Circle" + this.circleInfomation.Get_x(i) + "_" + this.circleInfomation.Get_y(i)).GetComponent<Image>().color = this.ChangeFromPlayerColorToColor(this.circleInfomation.Get_color(i));
					}
					this.PointOutNumber = new int[] { -1, -1, -1, -1 };
					this.ImageKyoen.GetComponent<Image>().color = this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor);
					this.KYOEN.GetComponent<TextMeshProUGUI>().color = this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor);
					this.ChangeColor(this.ImageKyoen.GetComponent<Image>(), this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
					this.ChangeColor2(this.KYOEN, this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
					this.situation = Situation.Player;
				}
			}
		}
		/// <summary>
		/// Builds the board from SelectManager.MapDimention: chooses the line spacing, lays out
		/// lines and cells centred on the canvas, allocates Circle, marks the players alive and
		/// places the player badges or the stage label.
		/// </summary>
		private void MapDimention()
		{
			//----------Map上の配置の生成----------
			switch (SelectManager.MapDimention)
			{
				// Bigger grids get tighter spacing so the board keeps a similar width: 5 × 110 =
				// 550 and 10 × 60 = 600.
				case 5:
					this.DistanceOfLine = 110;
					break;
				case 6:
					this.DistanceOfLine = 100;
					break;
				case 7:
					this.DistanceOfLine = 90;
					break;
				case 8:
					this.DistanceOfLine = 80;
					break;
				case 9:
					this.DistanceOfLine = 70;
					break;
				case 10:
					this.DistanceOfLine = 60;
					break;
			}
			//------------------------------
			//背景
			for (int i = 0; i < SelectManager.MapDimention; i++)
			{
				// One horizontal line per row. Odd sizes centre on a line and even sizes on a gap:
				// 5 rows at 110 give y from -220 to 220, and 6 rows at 100 give 50 + 100 × (i -
				// 3), from -250 to 250.
				GameObject prefab = Instantiate(this.ImageYoko);
				prefab.transform.SetParent(this.CanvasFloorObject.transform, false);
				if (SelectManager.MapDimention % 2 == 0)
				{
					prefab.GetComponent<RectTransform>().localPosition = new Vector3(0, DistanceOfLine / 2 + DistanceOfLine * (i - SelectManager.MapDimention / 2), 0);
				}
				else
				{
					prefab.GetComponent<RectTransform>().localPosition = new Vector3(0, DistanceOfLine * (i - SelectManager.MapDimention / 2), 0);
				}
			}

			for (int i = 0; i < SelectManager.MapDimention; i++)
			{
				// Vertical lines use the same offsets on the x axis.
				GameObject prefab = Instantiate(this.ImageTate);
				prefab.transform.SetParent(this.CanvasFloorObject.transform, false);
				if (SelectManager.MapDimention % 2 == 0)
				{
					prefab.GetComponent<RectTransform>().localPosition = new Vector3(DistanceOfLine / 2 + DistanceOfLine * (i - SelectManager.MapDimention / 2), 0, 0);
				}
				else
				{
					prefab.GetComponent<RectTransform>().localPosition = new Vector3(DistanceOfLine * (i - SelectManager.MapDimention / 2), 0, 0);
				}
			}

			//------------------------------
			//白
			for (int i = 0; i < SelectManager.MapDimention; i++)
			{
				for (int j = 0; j < SelectManager.MapDimention; j++)
				{
					// Cell size is the spacing minus 10, leaving a 10 unit gap between
					// neighbouring cells.
					GameObject prefab = Instantiate(this.ImageCircle);
					prefab.transform.SetParent(this.CanvasObject.transform, false);
					prefab.GetComponent<RectTransform>().sizeDelta = new Vector2(DistanceOfLine - 10, DistanceOfLine - 10);
					// Every other method finds cells through this name, so it must stay
					// "Circle{x}_{y}" with the same x and y passed below.
					prefab.name =  "Circle" + i + "_" + j;
					prefab.GetComponent<CircleManager>().Substitution_x_y(i, j);
					if (SelectManager.MapDimention % 2 == 0)
					{
						prefab.GetComponent<RectTransform>().localPosition = new Vector3(DistanceOfLine / 2 + DistanceOfLine * (i - SelectManager.MapDimention / 2), DistanceOfLine / 2 + DistanceOfLine * (j - SelectManager.MapDimention / 2), 0);
					}
					else
					{
						prefab.GetComponent<RectTransform>().localPosition = new Vector3(DistanceOfLine * (i - SelectManager.MapDimention / 2), DistanceOfLine * (j - SelectManager.MapDimention / 2), 0);
					}
				}
			}

			// Allocated after the cells, and read only once Start has called GetCircle or a piece
			// is placed.
			this.Circle = new bool[SelectManager.MapDimention, SelectManager.MapDimention];//生成したところにTrue

			//----------プレイヤーの数に合わせて、キケンな色は外す----------
			this.PlayerColor_Alive = new bool[TheNumberOfPeople.NumberOfPeople];
			switch (TheNumberOfPeople.NumberOfPeople)
            {
				case 5:
					this.PlayerColor_Alive[4] = true;
					goto case 4;
				case 4:
					this.PlayerColor_Alive[3] = true;
					goto case 3;
				case 3:
					this.PlayerColor_Alive[2] = true;
					goto case 2;
				case 2:
					this.PlayerColor_Alive[1] = true;
					goto case 1;
				case 1:
					this.PlayerColor_Alive[0] = true;
					break;
			}
            // Fewer players get wider spacing between badges.
            switch (TheNumberOfPeople.NumberOfPeople)
            {
                case 1:
					this.DistanceOfImagePlayer = 180;
					break;
                case 2:
					this.DistanceOfImagePlayer = 160;
					break;
                case 3:
					this.DistanceOfImagePlayer = 140;
					break;
                case 4:
					this.DistanceOfImagePlayer = 120;
					break;
                case 5:
					this.DistanceOfImagePlayer = 100;
					break;
            }
			//プレイヤーが複数人なら、プレイヤーの色と、上部で、プレイヤーを示す
			if (TheNumberOfPeople.NumberOfPeople >= 2)
			{
				// Badges sit in a row at y 480, centred the same way as the grid.
				for (int i = 0; i < TheNumberOfPeople.NumberOfPeople; i++)
				{
					GameObject prefab = Instantiate(this.ImagePlayer);
					prefab.transform.SetParent(this.CanvasObject.transform, false);
					prefab.name = "ImagePlayer_" + i;
					if (TheNumberOfPeople.NumberOfPeople % 2 == 0)
					{
						prefab.GetComponent<RectTransform>().localPosition = new Vector3(DistanceOfImagePlayer / 2 + DistanceOfImagePlayer * (i - TheNumberOfPeople.NumberOfPeople / 2), 480, 0);
					}
					else
					{
						prefab.GetComponent<RectTransform>().localPosition = new Vector3(DistanceOfImagePlayer * (i - TheNumberOfPeople.NumberOfPeople / 2), 480, 0);
					}
					switch (i)
					{
						// P1 (red) starts in full colour because red moves first; the others start
						// dim until their turn.
						case 0:
							prefab.GetComponent<Image>().color = this.color_red;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().color = this.color_red;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().text = "P" + (i + 1);
							break;
						case 1:
							prefab.GetComponent<Image>().color = this.color_blue_pre;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().color = this.color_blue_pre;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().text = "P" + (i + 1);
							break;
						case 2:
							prefab.GetComponent<Image>().color = this.color_yellow_pre;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().color = this.color_yellow_pre;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().text = "P" + (i + 1);
							break;
						case 3:
							prefab.GetComponent<Image>().color = this.color_orange_pre;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().color = this.color_orange_pre;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().text = "P" + (i + 1);
							break;
						case 4:
							prefab.GetComponent<Image>().color = this.color_green_pre;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().color = this.color_green_pre;
							prefab.transform.Find("Player").gameObject.GetComponent<TextMeshProUGUI>().text = "P" + (i + 1);
							break;
					}
				}
			}
			else
			{
				// Single play shows the stage number where multiplayer shows badges.
				this.StageNumberObject.GetComponent<TextMeshProUGUI>().text = "Stage " + StageSelectManager.StageNumber;
				this.StageNumberObject.SetActive(true);
			}
		}

		/// <summary>
		/// Resets the fill to 0, then fills to 1 and tweens to nextColor together over half a
		/// second; Join makes the colour tween start with the fill instead of after it.
		/// </summary>
		private void CircleSpawnAnimation(Image image, Color nextColor)
        {
			image.fillAmount = 0.0f;
			Sequence sequence = DOTween.Sequence();
			sequence.Append(DOTween.To(() => image.fillAmount
										  , (float amount) => image.fillAmount = amount
										  , 1.0f
										  , 0.5f));

			sequence.Join(DOTween.To(() => image.color
									  , (Color color) => image.color = color
									  , nextColor
									  , 0.5f));
		}
		/// <summary>
		/// Starts a 0.5 second colour tween and returns at once, so code reading image.color
		/// straight after the call still sees the old colour.
		/// </summary>
		public void ChangeColor(Image image, Color nextColor)
		{

			DOTween.To(() => image.color
					  , (Color color) => image.color = color
					  , nextColor
					  , 0.5f);
		}
		/// <summary>
		/// Same as ChangeColor but for TextMeshPro text; the component is fetched on every tween
		/// step, so the object must keep that component for the tween's lifetime.
		/// </summary>
		public void ChangeColor2(GameObject textObject, Color nextColor)
		{
			DOTween.To(() => textObject.GetComponent<TextMeshProUGUI>().color
					 , (Color _color) => textObject.GetComponent<TextMeshProUGUI>().color = _color
					 , nextColor
					 , 0.5f);
		}
		/// <summary>
		/// Returns the next living player after the given one, in the order Red, Blue, Yellow,
		/// Orange, Green and back to Red, bounded by the player count. A dead successor makes it
		/// recurse from that successor: with four players and Orange out, Yellow checks Orange,
		/// recurses from Orange and returns Red if Red is alive.
		/// </summary>
		private KyoenColor ChangePlayerColor(KyoenColor kyoenColor)
		{
			if (kyoenColor == KyoenColor.Red)
			{	
				// With one player the turn never moves.
				if( TheNumberOfPeople.NumberOfPeople == 1 ){return KyoenColor.Red;}
				else if (this.PlayerColor_Alive[1]){ return KyoenColor.Blue; }
				else {return this.ChangePlayerColor(KyoenColor.Blue); }
			}
			else if (kyoenColor == KyoenColor.Blue)
			{
				// Blue passes to Yellow only when there are at least three players; with two it
				// goes back to Red.
				if (TheNumberOfPeople.NumberOfPeople > 2)
				{
					if (PlayerColor_Alive[2]) { return KyoenColor.Yellow; }
					else { return ChangePlayerColor(KyoenColor.Yellow); }
				}
				else { return KyoenColor.Red; }
			}
			else if (kyoenColor == KyoenColor.Yellow)
			{
				if (TheNumberOfPeople.NumberOfPeople > 3)
				{
					if (PlayerColor_Alive[3]) { return KyoenColor.Orange; }
					else { return ChangePlayerColor(KyoenColor.Orange); }
				}
				else if (PlayerColor_Alive[0]) { return KyoenColor.Red; }
				else { return ChangePlayerColor(KyoenColor.Red); }
			}
			else if (kyoenColor == KyoenColor.Orange)
			{
				if (TheNumberOfPeople.NumberOfPeople > 4)
				{
					if (PlayerColor_Alive[4]) { return KyoenColor.Green; }
					else { return ChangePlayerColor(KyoenColor.Green); }
				}
				else if (PlayerColor_Alive[0]) { return KyoenColor.Red; }
				else { return ChangePlayerColor(KyoenColor.Red); }
			}
			else if (kyoenColor == KyoenColor.Green)
			{
				if (PlayerColor_Alive[0]) { return KyoenColor.Red; }
				else { return ChangePlayerColor(KyoenColor.Red); }
			}
			return KyoenColor.Red;
		}
		/// <summary>
		/// Maps a player to its full colour; values outside the enum fall back to red.
		/// </summary>
		private Color ChangeFromPlayerColorToColor(KyoenColor color)
		{
			if(color == KyoenColor.Red)
			{ 
				return this.color_red;
			}
			else if(color == KyoenColor.Blue)
			{ 
				return this.color_blue;
			}
			else if(color == KyoenColor.Yellow)
			{
				return this.color_yellow;
			}
			else if(color == KyoenColor.Orange)
			{
				return this.color_orange;
			}
			else if (color == KyoenColor.Green)
			{
				return this.color_green;
			}
			else if (color == KyoenColor.White)
			{
				return this.color_white;
			}
			return this.color_red;
		}
		/// <summary>
		/// Same mapping to the dim colours, used for waiting badges and unselected pieces.
		/// </summary>
		private Color ChangeFromPlayerColorToPreColor(KyoenColor color)
		{
			if (color == KyoenColor.Red)
			{
				return this.color_red_pre;
			}
			else if (color == KyoenColor.Blue)
			{
				return this.color_blue_pre;
			}
			else if (color == KyoenColor.Yellow)
			{
				return this.color_yellow_pre;
			}
			else if (color == KyoenColor.Orange)
			{
				return this.color_orange_pre;
			}
			else if (color == KyoenColor.Green)
			{
				return this.color_green_pre;
			}
			else if (color == KyoenColor.White)
			{
				return this.color_white_pre;
			}
			return this.color_red;
		}

		/// <summary>
		/// Tests the four selected pieces in order: same column, same row, the "/" diagonal, the
		/// "\" diagonal, and finally a common circle through KyoenCheck2. The first match sets
		/// line_flag or circle_flag and returns true; circle1 and circle2 receive the two end
		/// pieces of the matched line in grid units, and x and y the circle centre.
		/// </summary>
		private bool KyoenCheck(ref float x,ref float y, ref bool line_flag, ref bool circle_flag, ref float circle1_x, ref float circle1_y, ref float circle2_x, ref float circle2_y)
		{
			// Always holds when reached from PointOutMethod, which requires four pieces before
			// selection opens.
			if (this.Circle_count > 3)
			{
				//------------------------------
				//縦
				int miss = 1;
				circle1_x = this.circleInfomation.Get_x(this.PointOutNumber[0]);//一番x座標が小さい（左）もの
				circle1_y = this.circleInfomation.Get_y(this.PointOutNumber[0]);
				circle2_x = this.circleInfomation.Get_x(this.PointOutNumber[0]);//一番x座標が大きい（右）もの
				circle2_y = this.circleInfomation.Get_y(this.PointOutNumber[0]);

				this.PointOutNumber_miss_except = 1;
				// Vertical: keeps the lowest y in circle1_y and the highest in circle2_y. For slot
				// 0 at (2,3) and others at (2,1), (2,5) and (4,4), miss ends at 3 and the row test
				// runs next.
				for (int i = 1; i < 4; i++)//[0]以外の3点
				{
					if (this.circleInfomation.Get_x(this.PointOutNumber[0]) == this.circleInfomation.Get_x(this.PointOutNumber[i]))
					{
						if (circle1_y > this.circleInfomation.Get_y(this.PointOutNumber[i]))
						{
							circle1_y = this.circleInfomation.Get_y(this.PointOutNumber[i]);
						}
						else if (circle2_y < this.circleInfomation.Get_y(this.PointOutNumber[i]))
						{
							circle2_y = this.circleInfomation.Get_y(this.PointOutNumber[i]);
						}
						miss++;
						// The slot that made the count reach 3 is noted, so a later miss animation
						// can drop it and avoid using three pieces on one line.
						if (miss == 3)
						{
							this.PointOutNumber_miss_except = i;
						}
					}
				}
				if (miss >= 4)//円形成！
				{
					Debug.Log("縦");
					line_flag = true;
					return true;
				}

				//------------------------------
				//横
				miss = 1;
				// circle1_x and circle2_x still hold slot 0's x from the vertical setup, because
				// the vertical pass only changes y.
				circle1_y = this.circleInfomation.Get_y(this.PointOutNumber[0]);
				circle2_y = this.circleInfomation.Get_y(this.PointOutNumber[0]);
				for (int i = 1; i < 4; i++)
				{
					if (this.circleInfomation.Get_y(this.PointOutNumber[0]) == this.circleInfomation.Get_y(this.PointOutNumber[i]))
					{
						if (circle1_x > this.circleInfomation.Get_x(this.PointOutNumber[i]))
						{
							circle1_x = this.circleInfomation.Get_x(this.PointOutNumber[i]);
						}
						else if (circle2_x < this.circleInfomation.Get_x(this.PointOutNumber[i]))
						{
							circle2_x = this.circleInfomation.Get_x(this.PointOutNumber[i]);
						}
						miss++;
						if (miss == 3)
						{
							this.PointOutNumber_miss_except = i;
						}
					}
				}
				if (miss >= 4)//円形成！
				{
					Debug.Log("横");
					line_flag = true;
					return true;
				}

				//------------------------------
				//逆「／」
				miss = 1;
				circle1_x = this.circleInfomation.Get_x(this.PointOutNumber[0]);
				circle2_x = this.circleInfomation.Get_x(this.PointOutNumber[0]);
				// "/" with screen y up: walks from slot 0 towards larger x and smaller y until the
				// grid edge, then the opposite way; the farthest piece found each way becomes an
				// end.
				for (int i = (int)this.circleInfomation.Get_x(this.PointOutNumber[0]) + 1, j = (int)this.circleInfomation.Get_y(this.PointOutNumber[0]) - 1; ; i++, j--)
				{
					// Stops once the walk leaves the range 0 to MapDimention - 1.
					if (i == SelectManager.MapDimention || j == -1)
					{
						break;
					}
					for (int k = 1; k < 4; k++)
					{
						if (i == this.circleInfomation.Get_x(this.PointOutNumber[k]) && j == this.circleInfomation.Get_y(this.PointOutNumber[k]))
						{
							circle1_x = i;
							circle1_y = j;
							miss++;
							if (miss == 3)
							{
								this.PointOutNumber_miss_except = k;
							}
							// Ends the inner search after a match, since only one selected piece
							// can sit on a cell.
							k = 4;
						}
					}
				}
				for (int i = (int)this.circleInfomation.Get_x(this.PointOutNumber[0]) - 1, j = (int)this.circleInfomation.Get_y(this.PointOutNumber[0]) + 1; ; i--, j++)
				{
					if (i == -1 || j == SelectManager.MapDimention)
					{
						break;
					}
					for (int k = 1; k < 4; k++)
					{
						if (i == this.circleInfomation.Get_x(this.PointOutNumber[k]) && j == this.circleInfomation.Get_y(this.PointOutNumber[k]))
						{
							circle2_x = i;
							circle2_y = j;
							miss++;
							if (miss == 3)
							{
								this.PointOutNumber_miss_except = k;
							}
							k = 4;
						}
					}
				}
				if (miss >= 4)//円形成！
				{
					Debug.Log("逆/");
					line_flag = true;//光を円環で出すか、直線で出すか?
					return true;
				}

				//------------------------------
				//「＼」
				miss = 1;
				// All four ends reset to slot 0 because the earlier passes may have moved them.
				circle1_x = this.circleInfomation.Get_x(this.PointOutNumber[0]);
				circle1_y = this.circleInfomation.Get_y(this.PointOutNumber[0]);
				circle2_x = this.circleInfomation.Get_x(this.PointOutNumber[0]);
				circle2_y = this.circleInfomation.Get_y(this.PointOutNumber[0]);
				// The main diagonal (x-1, y-1) and then (x+1, y+1).
				for (int i = (int)this.circleInfomation.Get_x(this.PointOutNumber[0]) - 1, j = (int)this.circleInfomation.Get_y(this.PointOutNumber[0]) - 1; ; i--, j--)
				{
					if (i == -1 || j == -1)
					{
						break;
					}
					for (int k = 1; k < 4; k++)
					{
						if (i == this.circleInfomation.Get_x(this.PointOutNumber[k]) && j == this.circleInfomation.Get_y(this.PointOutNumber[k]))
						{
							circle1_x = i;
							circle1_y = j;
							miss++;
							if (miss == 3)
							{
								this.PointOutNumber_miss_except = k;
							}
							k = 4;
						}
					}
				}
				for (int i = (int)this.circleInfomation.Get_x(this.PointOutNumber[0]) + 1, j = (int)this.circleInfomation.Get_y(this.PointOutNumber[0]) + 1; ; i++, j++)
				{
					if (i == SelectManager.MapDimention || j == SelectManager.MapDimention)
					{
						break;
					}
					for (int k = 1; k < 4; k++)
					{
						if (i == this.circleInfomation.Get_x(this.PointOutNumber[k]) && j == this.circleInfomation.Get_y(this.PointOutNumber[k]))
						{
							circle2_x = i;
							circle2_y = j;
							miss++;
							if (miss == 3)
							{
								this.PointOutNumber_miss_except = k;
							}
							k = 4;
						}
					}
				}
				if (miss >= 4)//円形成！
				{
					Debug.Log("//");
					line_flag = true;
					return true;
				}
				// No shared line, so the last test is whether the four pieces lie on one circle.
				if (this.KyoenCheck2(ref x, ref y))
				{
					Debug.Log("円");
					circle_flag = true;
					return true;
				}
			}
			line_flag = false;
			circle_flag = false;
			return false;
		}
		/// <summary>
		/// Finds the centre of the circle through slots 0, 1 and 2 as the meeting point of two
		/// perpendicular bisectors, then accepts if slot 3 is the same distance from that centre as
		/// slot 0. For (0,0), (2,0), (0,2) and (2,2) the first pair shares y, so the centre is (1,
		/// 1) and both distances are √2, which returns true.
		/// </summary>
		bool KyoenCheck2(ref float x, ref float y)
		{
			float x1 = this.circleInfomation.Get_x(this.PointOutNumber[0]);
			float x2 = this.circleInfomation.Get_x(this.PointOutNumber[1]);
			float x3 = this.circleInfomation.Get_x(this.PointOutNumber[2]);
			float x4 = this.circleInfomation.Get_x(this.PointOutNumber[3]);
			float y1 = this.circleInfomation.Get_y(this.PointOutNumber[0]);
			float y2 = this.circleInfomation.Get_y(this.PointOutNumber[1]);
			float y3 = this.circleInfomation.Get_y(this.PointOutNumber[2]);
			float y4 = this.circleInfomation.Get_y(this.PointOutNumber[3]);

			float a1 = 0;
			float a2 = 0;
			// a1 and a2 are the slopes of the bisectors of segments 1-2 and 2-3, -(Δx)/(Δy); each
			// exists only when its segment is not horizontal.
			if (!Mathf.Approximately(y1, y2) && !Mathf.Approximately(y2, y3))
			{
				a1 = -1 * (x2 - x1) / (y2 - y1);
				a2 = -1 * (x3 - x2) / (y3 - y2);
				// Setting a1(X - m12x) + m12y equal to a2(X - m23x) + m23y, with each m a
				// midpoint, and solving for X gives this line; the 0.5 turns the coordinate sums
				// into midpoints.
				x = (a1 * (x1 + x2) - a2 * (x2 + x3) + (y3 - y1)) * 0.5f / (a1 - a2);
				y = a1 * (x - (x1 + x2) / 2f) + (y1 + y2) / 2;
			}
			else if (Mathf.Approximately(y1, y2) && !Mathf.Approximately(y2, y3))
            {
				a2 = -1 * (x3 - x2) / (y3 - y2);
				// A horizontal 1-2 segment has a vertical bisector, so the centre's x is simply
				// the midpoint of x1 and x2.
				x = (x1 + x2) / 2;
				y = a2 * (x - (x2 + x3) / 2) + (y2 + y3) / 2;
            }
			else if (!Mathf.Approximately(y1, y2) && Mathf.Approximately(y2, y3))
            {
				a1 = -1 * (x2 - x1) / (y2 - y1);
				x = (x2 + x3) / 2;
				y = a1 * (x - (x1 + x2) / 2) + (y1 + y2) / 2;
			}
			else if (Mathf.Approximately(y1, y2) && Mathf.Approximately(y2, y3))
			{
				// Three points on one row have no circle through them, so the call fails.
				return false;
			}

			Debug.Log("中心　" + x + " " + y);
			// The tolerance of 0.0001 grid units absorbs float rounding in the centre.
			if (Mathf.Abs(this.GetDistance(x, y, x4, y4) - this.GetDistance(x, y, x1, y1)) < 0.0001f)
			{
				return true;
			}

			return false;
			
		}
		/// <summary>
		/// Plain Euclidean distance, in whatever units the inputs use.
		/// </summary>
		private float GetDistance(float x1, float y1, float x2, float y2)
		{
			return Mathf.Sqrt(Mathf.Pow(x1 - x2, 2) + Mathf.Pow(y1 - y2, 2));
		}
		/// <summary>
		/// Sends two lights from the slot 0 piece to each end of the matched line over one second,
		/// easing in. Grid coordinates are turned into canvas positions first; when the second
		/// light arrives, multiplayer moves on to the ranking labels and single play opens the
		/// clear panel 0.3 seconds later.
		/// </summary>
		private void Write_LightLine(float x, float y,float circle1_x,float circle1_y,float circle2_x,float circle2_y)
		{
			float start_x = this.circleInfomation.Get_x(this.PointOutNumber[0]);
			float start_y = this.circleInfomation.Get_y(this.PointOutNumber[0]);

			this.ChangePosition(ref start_x, ref start_y);
			this.ChangePosition(ref circle1_x, ref circle1_y);
			this.ChangePosition(ref circle2_x, ref circle2_y);

			GameObject prefab = Instantiate(this.ImageLight);
			GameObject prefab2 = Instantiate(this.ImageLight);
			// The material is a shared asset, so these colours apply to every trail using it.
			this.ImageLightMaterial.SetColor("_Color", this.color_white);
            this.ImageLightMaterial.SetColor("_RendererColor", this.color_white);

            // Kept inactive until its tween's OnStart, which turns the head and its trail on.
            prefab.SetActive(false);
			prefab.name = "ImageLight1";
			prefab.transform.SetParent(this.CanvasLightObject.transform, false);
			prefab.GetComponent<RectTransform>().localPosition = new Vector3(start_x, start_y, 0);
			prefab.AddComponent<TrailRenderer>();//trail...軌跡レンダラー
			// Thinner trails on bigger grids: 0.3 - 5 × 0.02 = 0.2 for 5×5 and 0.1 for 10×10.
			prefab.GetComponent<TrailRenderer>().startWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab.GetComponent<TrailRenderer>().endWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab.GetComponent<TrailRenderer>().time = 2;//2秒で消える
			prefab.GetComponent<Image>().color = this.color_white;
			prefab.GetComponent<TrailRenderer>().material = this.ImageLightMaterial;

			DOTween.To(() => prefab.GetComponent<RectTransform>().localPosition, (Vector3 _position) => prefab.GetComponent<RectTransform>().localPosition = _position, new Vector3(circle1_x, circle1_y, 0), 1f)//光速
				   .SetEase(Ease.InQuad)
				   .OnStart(()=> 
				   {
					   prefab.GetComponent<TrailRenderer>().enabled = true;//光をスタートさせる
					   prefab.SetActive(true);//prefab1（ImageLight）を有効化
				   })
				   .OnComplete(() => {
					   
				   });

			prefab2.SetActive(false);
			prefab2.name = "ImageLight2";
			prefab2.transform.SetParent(this.CanvasLightObject.transform, false);
			prefab2.GetComponent<RectTransform>().localPosition = new Vector3(start_x, start_y, 0);
			prefab2.AddComponent<TrailRenderer>();//trail...軌跡レンダラー
			prefab2.GetComponent<TrailRenderer>().startWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab2.GetComponent<TrailRenderer>().endWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab2.GetComponent<TrailRenderer>().time = 2;//2秒で消える
			prefab2.GetComponent<Image>().color = this.color_white;
			prefab2.GetComponent<TrailRenderer>().material = this.ImageLightMaterial;
			DOTween.To(() => prefab2.GetComponent<RectTransform>().localPosition, (Vector3 _position) => prefab2.GetComponent<RectTransform>().localPosition = _position, new Vector3(circle2_x, circle2_y, 0), 1f)//光速
				   .SetEase(Ease.InQuad)
				   .OnStart(() => 
				   {
					   prefab2.GetComponent<TrailRenderer>().enabled = true;//光をスタートさせる
					   prefab2.SetActive(true);//prefab2（ImageLight）を有効化
				   })
				   .OnComplete(() => 
				   {
					   // Only the second tween's completion drives the flow; both run for the same
					   // second.
					   if (TheNumberOfPeople.NumberOfPeople > 1)
					   {
						   this.Write_LightCricle2();
					   }
					   else
                       {
						   // A tween from 0 to 0 serves only as a 0.3 second delay before the
						   // clear panel.
						   int wait = 0;
						   DOTween.To(() => wait
										 , (int _wait) => wait = _wait
										 , 0
										 , 0.3f).OnComplete(() => StartSinglePlayerClear());
                       }
				   });
		}
		/// <summary>
		/// Starts two lights at the slot 0 piece and sends them round the circle in opposite
		/// directions, each sweeping theta from -0.01 to π over one second, so they meet at the
		/// point across from where they started. x and y arrive as the centre in grid units.
		/// </summary>
		void Write_LightCricle(float x, float y)
		{
			this.theta = -0.01f;//光の始まりの形

			GameObject prefab = Instantiate(this.ImageLight);
			GameObject prefab2 = Instantiate(this.ImageLight);

			prefab.SetActive(false);
			prefab2.SetActive(false);

			prefab.name = "ImageLight1";
			prefab2.name = "ImageLight2";

			prefab.transform.SetParent(this.CanvasLightObject.transform, false);
			prefab2.transform.SetParent(this.CanvasLightObject.transform, false);

			// Radius in grid units: the distance from the centre to the slot 0 piece.
			this.r = this.GetDistance(x, y, this.circleInfomation.Get_x(this.PointOutNumber[0]), this.circleInfomation.Get_y(this.PointOutNumber[0]));//中心の座標から〇までの距離
            // asin alone gives -π/2 to π/2 and acos alone 0 to π; the branches below combine them
            // into one angle from 0 to 2π. A piece straight left of the centre gives x_theta π and
            // y_theta 0, so phi is π; one straight below gives y_theta -π/2 and x_theta π/2, so
            // phi is 2π - π/2.
            float y_theta = Mathf.Asin((this.circleInfomation.Get_y(this.PointOutNumber[0]) - y) / r);
            float x_theta = Mathf.Acos((this.circleInfomation.Get_x(this.PointOutNumber[0]) - x) / r);
			// Scaled only after the angles, since asin and acos need the unscaled ratio.
			r *= this.DistanceOfLine;

            if (0f <= y_theta && y_theta <= Mathf.PI / 2 && 0 <= x_theta && x_theta <= Mathf.PI / 2) 
			{ this.phi = y_theta; }
            else if (0f <= y_theta && y_theta <= Mathf.PI / 2 && Mathf.PI / 2 <= x_theta && x_theta <= Mathf.PI) 
			{ this.phi = x_theta; }
            else if (-Mathf.PI / 2 <= y_theta && y_theta <= 0f && Mathf.PI / 2 <= x_theta && x_theta <= Mathf.PI)
			{ this.phi = 2 * Mathf.PI - x_theta; }
            else if (-Mathf.PI / 2 <= y_theta && y_theta <= 0f && 0 <= x_theta && x_theta <= Mathf.PI / 2) 
			{ this.phi = 2 * Mathf.PI + y_theta; }

			// The centre becomes a canvas position only now, after the angle math in grid units.
			this.ChangePosition(ref x, ref y);
			prefab.GetComponent<RectTransform>().localPosition = new Vector3(x + r * Mathf.Cos(phi), y + r * Mathf.Sin(phi), 0);
			prefab2.GetComponent<RectTransform>().localPosition = new Vector3(x + r * Mathf.Cos(phi), y + r * Mathf.Sin(phi), 0);
			prefab.AddComponent<TrailRenderer>();//trail...軌跡レンダラー
			prefab2.AddComponent<TrailRenderer>();
			prefab.GetComponent<TrailRenderer>().startWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab.GetComponent<TrailRenderer>().endWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab2.GetComponent<TrailRenderer>().startWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab2.GetComponent<TrailRenderer>().endWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab.GetComponent<TrailRenderer>().time = 2;//2秒で消える
			prefab2.GetComponent<TrailRenderer>().time = 2;
			prefab.GetComponent<Image>().color = this.color_white;
			prefab2.GetComponent<Image>().color = this.color_white;
			this.ImageLightMaterial.SetColor("_Color", this.color_white);
            this.ImageLightMaterial.SetColor("_RendererColor", this.color_white);
			prefab.GetComponent<TrailRenderer>().material = this.ImageLightMaterial;
			prefab2.GetComponent<TrailRenderer>().material = this.ImageLightMaterial;
			// Tweens the theta field; OnUpdate reads it, phi and r to place both heads on every
			// step.
			DOTween.To(() => theta, (float _theta) => theta = _theta, Mathf.PI, 1f)//光速
				   .SetEase(Ease.InQuad)
				   .OnStart(() => 
				   {
					   prefab.GetComponent<TrailRenderer>().enabled = true;//光をスタートさせる
					   prefab2.GetComponent<TrailRenderer>().enabled = true;
					   prefab.SetActive(true);//prefab1（ImageLight）を有効化
					   prefab2.SetActive(true);
				   })
				   .OnUpdate(() =>
				   {
					   // The first light goes counterclockwise (theta + phi), the second clockwise
					   // (-theta + phi).
					   prefab.GetComponent<RectTransform>().localPosition = new Vector3(x + r * Mathf.Cos(theta + phi), y + r * Mathf.Sin(theta + phi), 0);
					   prefab2.GetComponent<RectTransform>().localPosition = new Vector3(x + r * Mathf.Cos(-1 * theta + phi), y + r * Mathf.Sin(-1 * theta + phi), 0);
				   })
				   .OnComplete(() => 
				   {
					   // Hides the heads while their trails fade over their two second life.
					   prefab.GetComponent<Image>().color = new Color(0, 0, 0, 0);
					   prefab2.GetComponent<Image>().color = new Color(0, 0, 0, 0);
					   if (TheNumberOfPeople.NumberOfPeople > 1)
					   {
						   this.Write_LightCricle2();
					   }
					   else
					   {
						   int wait = 0;
						   DOTween.To(() => wait
										 , (int _wait) => wait = _wait
										 , 0
										 , 0.3f).OnComplete(() => StartSinglePlayerClear());
					   }
				   });
		}
		/// <summary>
		/// Spawns the rank label for the player just caught and flies it onto that player's badge.
		/// The text comes from Player_Alive_Number before it drops, so four alive gives "4th". When
		/// two were alive, a second "1st" label goes to the remaining player in PlayerColor and the
		/// match ends; otherwise play returns to placing.
		/// </summary>
		private void Write_LightCricle2()
		{
			GameObject prefab = Instantiate(this.ImagePlace);
			GameObject prefab2 = Instantiate(this.ImagePlace);
			prefab2.SetActive(false);
			// prefab2 is parented and labelled only when two players remain; otherwise it stays
			// inactive and is destroyed once the first label lands.
			if (this.Player_Alive_Number == 2)
			{
				prefab2.transform.SetParent(this.CanvasPlace.transform, false);
				prefab2.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
				prefab2.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
				prefab2.GetComponent<TextMeshProUGUI>().text = "1st";
			}
			prefab.transform.SetParent(this.CanvasPlace.transform, false);
			prefab.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
			prefab.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

			switch (this.Player_Alive_Number)
            {
				case 1:
					prefab.GetComponent<TextMeshProUGUI>().text = "1st";
					break;
				case 2:
					prefab.GetComponent<TextMeshProUGUI>().text = "2nd";
					break;
				case 3:
					prefab.GetComponent<TextMeshProUGUI>().text = "3rd";
					break;
				default:
					prefab.GetComponent<TextMeshProUGUI>().text = Player_Alive_Number + "th";
					break;
            }
			// Lowered before the callbacks below read it, so they see the count of players still
			// in.
			Player_Alive_Number--;
			prefab.SetActive(true);
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_place_SE();
			// Scales the label from 0 to 1 with a slight overshoot; it then moves to the badge and
			// shrinks to half size while the badge fades to alpha 0.1.
			prefab.GetComponent<RectTransform>().DOScale(new Vector3(1, 1, 1), 1).SetEase(Ease.OutBack)//DOScaleはTransform→RectTransform
				   .OnComplete(() =>
				   {
					   Color color = GameObject.Find("ImagePlayer_" + (int)this.PrePlayerColor).GetComponent<Image>().color;
					   GameObject.Find("ImagePlayer_" + (int)this.PrePlayerColor).GetComponent<Image>().DOColor(new Color(color.r, color.g, color.b, 0.1f), 1f);//ImagePlayer透明にする
					   prefab.GetComponent<RectTransform>().DOLocalMove(GameObject.Find("ImagePlayer_" + (int)this.PrePlayerColor).GetComponent<RectTransform>().localPosition, 1f).SetEase(Ease.OutQuad);//localPositionで移動させる
					   prefab.GetComponent<RectTransform>().DOScale(new Vector3(0.5f, 0.5f, 1), 1).SetEase(Ease.OutQuad)
						   .OnComplete(() =>
						   {
							   // Destroyed by name, so these must be the two lights this result
							   // created.
							   Destroy(this.CanvasLightObject.transform.Find("ImageLight1").gameObject);//光球を削除
							   Destroy(this.CanvasLightObject.transform.Find("ImageLight2").gameObject);//光球を削除
							   // More than one player still left: remove the spare winner label
							   // and resume play.
							   if (this.Player_Alive_Number != 1)
							   {
								   Destroy(prefab2);
								   this.ReturnToPlayerFromPointOut();
							   }
						   });
					   // Read as soon as the first label's pop-in ends, so the winner's label
					   // starts while the loser's is still flying.
					   if (this.Player_Alive_Number == 1)
					   {
						   prefab2.SetActive(true);
						   GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_place_SE();
						   prefab2.GetComponent<RectTransform>().DOScale(new Vector3(1, 1, 1), 1).SetEase(Ease.OutBack)//DOScaleはTransform→RectTransform
							  .OnComplete(() =>
							  {
								  // PlayerColor has already passed to the other remaining player,
								  // which makes that player the winner.
								  Color color2 = GameObject.Find("ImagePlayer_" + (int)this.PlayerColor).GetComponent<Image>().color;
								  GameObject.Find("ImagePlayer_" + (int)this.PlayerColor).GetComponent<Image>().DOColor(new Color(color2.r, color2.g, color2.b, 0.1f), 1f);//ImagePlayer透明にする
								  prefab2.GetComponent<RectTransform>().DOLocalMove(GameObject.Find("ImagePlayer_" + (int)this.PlayerColor).GetComponent<RectTransform>().localPosition, 1f).SetEase(Ease.OutQuad);//localPositionで移動させる
								  prefab2.GetComponent<RectTransform>().DOScale(new Vector3(0.5f, 0.5f, 1), 1).SetEase(Ease.OutQuad)
									  .OnComplete(() => 
									  {
										  Debug.Log("勝敗あり！");
										  // Opens the multiplayer clear panel once the winner's
										  // label has landed.
										  this.StartMultiPlayerClear();
									  });
							  });
					   }
				   });

		}
		/// <summary>
		/// Plays a short arc on a circle through three of the selected pieces to show the call was
		/// wrong, then hands control back. The centre comes from FindCenterForMiss, and the arc
		/// sweeps only to 0.3π, about 54 degrees each way, in 0.3 seconds with 0.1 second trails.
		/// </summary>
		private void Write_Light_Miss(float x, float y)
        {
			// When the three chosen pieces share a row, the centre stays at the x and y passed in.
			this.FindCenterForMiss(ref x, ref y);
			this.theta = -0.01f;//光の始まりの形

			GameObject prefab = Instantiate(this.ImageLight);
			GameObject prefab2 = Instantiate(this.ImageLight);

			prefab.SetActive(false);
			prefab2.SetActive(false);

			prefab.name = "ImageLight1";
			prefab2.name = "ImageLight2";

			prefab.transform.SetParent(this.CanvasLightObject.transform, false);
			prefab2.transform.SetParent(this.CanvasLightObject.transform, false);

			this.r = this.GetDistance(x, y, this.circleInfomation.Get_x(this.PointOutNumber[0]), this.circleInfomation.Get_y(this.PointOutNumber[0]));//中心の座標から〇までの距離
			float y_theta = Mathf.Asin((this.circleInfomation.Get_y(this.PointOutNumber[0]) - y) / r);
			float x_theta = Mathf.Acos((this.circleInfomation.Get_x(this.PointOutNumber[0]) - x) / r);
			r *= this.DistanceOfLine;

			if (0f <= y_theta && y_theta <= Mathf.PI / 2 && 0 <= x_theta && x_theta <= Mathf.PI / 2)
			{ this.phi = y_theta; }
			else if (0f <= y_theta && y_theta <= Mathf.PI / 2 && Mathf.PI / 2 <= x_theta && x_theta <= Mathf.PI)
			{ this.phi = x_theta; }
			else if (-Mathf.PI / 2 <= y_theta && y_theta <= 0f && Mathf.PI / 2 <= x_theta && x_theta <= Mathf.PI)
			{ this.phi = 2 * Mathf.PI - x_theta; }
			else if (-Mathf.PI / 2 <= y_theta && y_theta <= 0f && 0 <= x_theta && x_theta <= Mathf.PI / 2)
			{ this.phi = 2 * Mathf.PI + y_theta; }

			this.ChangePosition(ref x, ref y);
			prefab.GetComponent<RectTransform>().localPosition = new Vector3(x + r * Mathf.Cos(phi), y + r * Mathf.Sin(phi), 0);
			prefab2.GetComponent<RectTransform>().localPosition = new Vector3(x + r * Mathf.Cos(phi), y + r * Mathf.Sin(phi), 0);
			prefab.AddComponent<TrailRenderer>();//trail...軌跡レンダラー
			prefab2.AddComponent<TrailRenderer>();
			prefab.GetComponent<TrailRenderer>().startWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab.GetComponent<TrailRenderer>().endWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab2.GetComponent<TrailRenderer>().startWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			prefab2.GetComponent<TrailRenderer>().endWidth = 0.3f - SelectManager.MapDimention * 0.02f;
			
			prefab.GetComponent<TrailRenderer>().time = 0.1f;//0.1秒で消える
			prefab2.GetComponent<TrailRenderer>().time = 0.1f;

			prefab.GetComponent<Image>().color = this.color_white;
			prefab2.GetComponent<Image>().color = this.color_white;
			this.ImageLightMaterial.SetColor("_Color", this.color_white);
            this.ImageLightMaterial.SetColor("_RendererColor", this.color_white);
			prefab.GetComponent<TrailRenderer>().material = this.ImageLightMaterial;
			prefab2.GetComponent<TrailRenderer>().material = this.ImageLightMaterial;
			DOTween.To(() => theta, (float _theta) => theta = _theta, 0.3f * Mathf.PI, 0.3f)//光速
				   .SetEase(Ease.InQuad)
				   .OnStart(() =>
				   {
					   prefab.GetComponent<TrailRenderer>().enabled = true;//光をスタートさせる
					   prefab2.GetComponent<TrailRenderer>().enabled = true;
					   prefab.SetActive(true);//prefab1（ImageLight）を有効化
					   prefab2.SetActive(true);
				   })
				   .OnUpdate(() =>
				   {
					   prefab.GetComponent<RectTransform>().localPosition = new Vector3(x + r * Mathf.Cos(theta + phi), y + r * Mathf.Sin(theta + phi), 0);
					   prefab2.GetComponent<RectTransform>().localPosition = new Vector3(x + r * Mathf.Cos(-1 * theta + phi), y + r * Mathf.Sin(-1 * theta + phi), 0);
				   })
				   .OnComplete(() =>
				   {
					   prefab.GetComponent<Image>().color = new Color(0, 0, 0, 0);
					   prefab2.GetComponent<Image>().color = new Color(0, 0, 0, 0);
					   
					   // Gone once the trail fades, so the lights of a later correct call are the
					   // only ImageLight1 and ImageLight2 when they are destroyed by name.
					   Destroy(prefab, 0.1f);
					   Destroy(prefab2, 0.1f);
					   // Resets the selection at once; kyoen_push_already is not set on this path,
					   // so no piece is removed.
					   this.ReturnToPlayerFromPointOut();
				   });
		}
		/// <summary>
		/// Uses the same bisector method as KyoenCheck2, but through slot 0 and two other slots
		/// chosen by PointOutNumber_miss_except, so that at most two of any three pieces found on
		/// one line are used. With slots 0, 1 and 2 in one column and slot 3 off it, the value is 2
		/// and the centre comes from slots 0, 1 and 3.
		/// </summary>
		private void FindCenterForMiss(ref float x, ref float y)
        {
			float x1 = this.circleInfomation.Get_x(this.PointOutNumber[0]);
			float x2 = this.circleInfomation.Get_x(this.PointOutNumber[1]);
			float x3 = this.circleInfomation.Get_x(this.PointOutNumber[2]);
			float y1 = this.circleInfomation.Get_y(this.PointOutNumber[0]);
			float y2 = this.circleInfomation.Get_y(this.PointOutNumber[1]);
			float y3 = this.circleInfomation.Get_y(this.PointOutNumber[2]);

			/*
			 * 直線上に並んだ〇を除いた3点で中心を求める
			 * 1 2 3
			 * 1 3 4
			 * 1 2 4
			 * 1 2 3
			 */
			switch (this.PointOutNumber_miss_except)
            {
				// Values other than 1 to 3 keep slots 0, 1 and 2 from the lines above.
				case 1:
					x2 = this.circleInfomation.Get_x(this.PointOutNumber[2]);
					y2 = this.circleInfomation.Get_y(this.PointOutNumber[2]);
					x3 = this.circleInfomation.Get_x(this.PointOutNumber[3]);
					y3 = this.circleInfomation.Get_y(this.PointOutNumber[3]);
					break;
				case 2:
					x2 = this.circleInfomation.Get_x(this.PointOutNumber[1]);
					y2 = this.circleInfomation.Get_y(this.PointOutNumber[1]);
					x3 = this.circleInfomation.Get_x(this.PointOutNumber[3]);
					y3 = this.circleInfomation.Get_y(this.PointOutNumber[3]);
					break;
				case 3:
					x2 = this.circleInfomation.Get_x(this.PointOutNumber[1]);
					y2 = this.circleInfomation.Get_y(this.PointOutNumber[1]);
					x3 = this.circleInfomation.Get_x(this.PointOutNumber[2]);
					y3 = this.circleInfomation.Get_y(this.PointOutNumber[2]);
					break;
			}
			float a1 = 0;
			float a2 = 0;
			// The same three cases as KyoenCheck2: both bisectors sloped, or one segment
			// horizontal so that its bisector is vertical.
			if (!Mathf.Approximately(y1, y2) && !Mathf.Approximately(y2, y3))
			{
				a1 = -1 * (x2 - x1) / (y2 - y1);
				a2 = -1 * (x3 - x2) / (y3 - y2);
				x = (a1 * (x1 + x2) - a2 * (x2 + x3) + (y3 - y1)) * 0.5f / (a1 - a2);
				y = a1 * (x - (x1 + x2) / 2f) + (y1 + y2) / 2;
			}
			else if (Mathf.Approximately(y1, y2) && !Mathf.Approximately(y2, y3))
			{
				a2 = -1 * (x3 - x2) / (y3 - y2);
				x = (x1 + x2) / 2;
				y = a2 * (x - (x2 + x3) / 2) + (y2 + y3) / 2;
			}
			else if (!Mathf.Approximately(y1, y2) && Mathf.Approximately(y2, y3))
			{
				a1 = -1 * (x2 - x1) / (y2 - y1);
				x = (x2 + x3) / 2;
				y = a1 * (x - (x1 + x2) / 2) + (y1 + y2) / 2;
			}
			else if (Mathf.Approximately(y1, y2) && Mathf.Approximately(y2, y3))
			{
				//do nothing
			}


			Debug.Log("中心　" + x + " " + y);

			

		}
		/// <summary>
		/// Ends a call and returns to placing: repaints every piece in its owner's colour, empties
		/// the selection and stops the pulse. After a correct call the piece in slot 0, which in
		/// multiplayer is the newest, is also taken off the grid and out of circleInfomation, and
		/// the button is left dim until the next placement.
		/// </summary>
		private void ReturnToPlayerFromPointOut()
        {
			for (int i = 0; i < this.Circle_count; i++)
			{
				GameObject.Find("Circle" + this.circleInfomation.Get_x(i) + "_" + this.circleInfomation.Get_y(i)).GetComponent<Image>().color = this.ChangeFromPlayerColorToColor(this.circleInfomation.Get_color(i));
			}
			// Starts from the dim colour; the branch below either tweens it to full colour or
			// leaves it dim after a correct call.
			this.ImageKyoen.GetComponent<Image>().color = this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor);
			this.KYOEN.GetComponent<TextMeshProUGUI>().color = this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor);
			if (!this.kyoen_push_already)
            {
				this.ChangeColor(this.ImageKyoen.GetComponent<Image>(), this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
				this.ChangeColor2(this.KYOEN, this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
			}
			else
            {
				GameObject.Find("Circle" + this.circleInfomation.Get_x(this.PointOutNumber[0]) + "_" + this.circleInfomation.Get_y(this.PointOutNumber[0])).GetComponent<CircleManager>().Color_Change_Null();
				// Frees the cell so it can be played again, and keeps Circle_count equal to the
				// number of recorded pieces.
				this.Circle[(int)this.circleInfomation.Get_x(this.PointOutNumber[0]), (int)this.circleInfomation.Get_y(this.PointOutNumber[0])] = false;
				this.Circle_count--;
				this.circleInfomation.Delete_last_circle();
            }
			
			this.PointOutNumber = new int[] { -1, -1, -1, -1 };
			this.ImageKyoenTween.Pause();
			this.KYOENTween.Pause();
			this.situation = Situation.Player;
		}
		/// <summary>
		/// Turns grid coordinates into canvas positions with the same centring as MapDimention: on
		/// a 6×6 grid at 100, x 0 becomes 50 + 100 × (0 - 3) = -250; on a 5×5 grid at 110, x 4
		/// becomes 110 × (4 - 2) = 220.
		/// </summary>
		private void ChangePosition(ref float x,ref float y)
        {
			if (SelectManager.MapDimention % 2 == 0)
			{
				x = DistanceOfLine / 2 + DistanceOfLine * (x - SelectManager.MapDimention / 2);
				y = DistanceOfLine / 2 + DistanceOfLine * (y - SelectManager.MapDimention / 2);
			}
			else
			{
				x = DistanceOfLine * (x - SelectManager.MapDimention / 2);
				y = DistanceOfLine * (y - SelectManager.MapDimention / 2);
			}
		}
		//--------設定画面--------

		public void StartOptions()
		{
			// A local alpha drives the blur from 0 to 0.7 in 0.2 seconds while the panel pops from
			// 0.7 to full scale.
			float alpha = 0f;
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
		
			DOTween.To(() => alpha
								 , (float _alpha) => alpha = _alpha
								 , 0.7f
								 , 0.2f)
				   .OnUpdate(() => this.MosaicMaterial.SetFloat("_blurSizeXY", alpha));

			this.CanvasOptions.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			this.CanvasOptions.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutBack);

			this.CanvasSetting.SetActive(true);
			this.CanvasOptions.SetActive(true);
		}
		/// <summary>
		/// Closes every settings panel together and puts the how-to-play pages back to page 0, so
		/// the next opening starts from the first page.
		/// </summary>
		public void CloseOptions()
		{
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
			this.CanvasSetting.SetActive(false);
			this.CanvasOptions.SetActive(false);
			this.CanvasHowToPlay.SetActive(false);
			this.HatenaObjects[this.HowToPlay_Page].SetActive(false);
			this.HatenaObjects[0].SetActive(true);
			this.HowToPlay_Page = 0;
        }
		/// <summary>
		/// Swaps the options panel for the how-to-play panel inside the same settings overlay.
		/// </summary>
		public void StartHowToPlay()
        {
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
			this.CanvasOptions.SetActive(false);
			this.CanvasHowToPlay.SetActive(true);
			this.HatenaObjects[0].SetActive(true);
		}
		/// <summary>
		/// Hides the current page and shows the next, wrapping after the third: 0, 1, 2, 0.
		/// </summary>
		public void ChangeHowToPlayPage()
        {
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
			this.HatenaObjects[this.HowToPlay_Page].SetActive(false);
			this.HowToPlay_Page++;
			if (this.HowToPlay_Page == 3)
            {
				this.HowToPlay_Page = 0;
			}
			this.HatenaObjects[this.HowToPlay_Page].SetActive(true);

		}
		/// <summary>
		/// Opens the how-to-play panel straight from the game rather than through options, with its
		/// own blur and pop; Start uses it for stage 1.
		/// </summary>
		public void StartHowToPlay_tyokusetu()
        {
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
			float alpha = 0f;

			DOTween.To(() => alpha
							 , (float _alpha) => alpha = _alpha
							 , 0.7f
							 , 0.2f)
				   .OnUpdate(() => this.MosaicMaterial.SetFloat("_blurSizeXY", alpha));

			this.CanvasHowToPlay.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			this.CanvasHowToPlay.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutBack);

			this.CanvasSetting.SetActive(true);
			this.CanvasHowToPlay.SetActive(true);
			this.CanvasOptions.SetActive(false);
			this.HatenaObjects[0].SetActive(true);
		}
		/// <summary>
		/// Opens the confirmation panel for leaving to the title; ReturnToTitle does the leaving.
		/// </summary>
		public void StartReturnToTitle()
        {
			float alpha = 0f;
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();

			DOTween.To(() => alpha
								 , (float _alpha) => alpha = _alpha
								 , 0.7f
								 , 0.2f)
				   .OnUpdate(() => this.MosaicMaterial.SetFloat("_blurSizeXY", alpha));

			this.CanvasRTT.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			this.CanvasRTT.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutBack);

			this.CanvasReturnToTitle.SetActive(true);
			this.CanvasRTT.SetActive(true);
		}
		/// <summary>
		/// Setting ReturnToTitle makes TouchCircle and PointOutMethod ignore input during the fade;
		/// the fade then runs from 1 to 0 and the title scene loads.
		/// </summary>
		public void ReturnToTitle()
		{
			this.situation = Situation.ReturnToTitle;
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
			this.CanvasFade.SetActive(true);
			this.alpha = 1f;
			DOTween.To(() => this.alpha
					  , (float _alpha) => this.alpha = _alpha
					  , 0f
					  , 0.5f).SetEase(Ease.Linear)//Easeは傾向ぐらいのニュアンス
					  .OnUpdate(() => this.fadeMaterial.SetFloat("_Threshold", this.alpha))
					  .OnComplete(() =>
					  {
						  SceneManager.LoadScene("title");
					  });
		}
		public void CloseReturnToTitle()
		{
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
			this.CanvasReturnToTitle.SetActive(false);
			this.CanvasRTT.SetActive(false);
		}
		/// <summary>
		/// Coroutine that runs action once after waitTime seconds of scaled time.
		/// </summary>
		private IEnumerator DelayMethod(float waitTime, Action action)
        {
			yield return new WaitForSeconds(waitTime);
			action();
        }


		/// <summary>
		/// Opens the hint offer only while fewer than three hints have been used; the text shows
		/// how many remain, 3 - ads_count, which is 3 before the first hint.
		/// </summary>
		public void StartHintWindow()
		{
			if (this.ads_count <= 2)
			{
				float alpha = 0f;
				GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();

				DOTween.To(() => alpha
								 , (float _alpha) => alpha = _alpha
								 , 0.7f
								 , 0.2f)
				   .OnUpdate(() => this.MosaicMaterial.SetFloat("_blurSizeXY", alpha));

				string word = "来";
				if (this.ads_count != 0)
                {
					word = "来";
				}
				this.CanvasADS_Text.GetComponent<TextMeshProUGUI>().text = "要看广告" + word + "获取提示吗？(还有" + (3 - this.ads_count) + "次）";
				this.CanvasADS.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				this.CanvasADS.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutBack);

				this.CanvasAdver.SetActive(true);
				this.CanvasADS.SetActive(true);
			}
		}
		/// <summary>
		/// The first hint starts the ad movie through the ad object found by name and does not call
		/// DoHint_Method here; later hints run DoHint_Method directly. Either way the attempt can
		/// no longer count as completed.
		/// </summary>
		public void DoHint()
		{
			if (this.ads_count != 3)
			{
				if (this.ads_count == 0)
				{
					GameObject.Find("AdmobObject").GetComponent<AdmobScript>().Start_Ads_movie();
				}
				else
				{
					this.DoHint_Method();
				}
				this.SinglePlayer_OneTurn_Flag = false;
				this.CloseHintWindow();
			}
		}
		/// <summary>
		/// Reveals hint number ads_count by passing its cell to Change_white_color, repaints all
		/// pieces from their stored colours, and cancels any selection so play resumes. After the
		/// third hint (ads_count 2 before the increment) the hint button and text are dimmed, and
		/// ads_count reaching 3 closes off both StartHintWindow and DoHint.
		/// </summary>
		public void DoHint_Method()
        {
			this.circleInfomation.Change_white_color(this.Hint_x[this.ads_count], this.Hint_y[this.ads_count]);
			for (int i = 0; i < this.Circle_count; i++)
			{
				GameObject.Find("Circle" + this.circleInfomation.Get_x(i) + "_" + this.circleInfomation.Get_y(i)).GetComponent<Image>().color = this.ChangeFromPlayerColorToColor(this.circleInfomation.Get_color(i));
			}
			this.PointOutNumber = new int[] { -1, -1, -1, -1 };
			this.ImageKyoen.GetComponent<Image>().color = this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor);
			this.KYOEN.GetComponent<TextMeshProUGUI>().color = this.ChangeFromPlayerColorToPreColor(this.PrePlayerColor);
			this.ChangeColor(this.ImageKyoen.GetComponent<Image>(), this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
			this.ChangeColor2(this.KYOEN, this.ChangeFromPlayerColorToColor(this.PrePlayerColor));
			this.ImageKyoenTween.Pause();
			this.KYOENTween.Pause();
			this.situation = Situation.Player;

			
			if(this.ads_count == 2)
			{
				this.ImageHint.GetComponent<Image>().color = this.color_white_pre;
				this.HintText.GetComponent<TextMeshProUGUI>().color = this.color_white_pre;
			}
			this.ads_count++;
			this.CloseHintWindow();
		}
		/// <summary>
		/// Hides the hint backdrop and panel; it is also called at the end of DoHint and
		/// DoHint_Method.
		/// </summary>
		public void CloseHintWindow()
        {
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
			this.CanvasAdver.SetActive(false);
            this.CanvasADS.SetActive(false);
        }

		//----------シングルプレイ　クリア----------
		public void StartSinglePlayerClear()
        {
			// Unlocks the next stage: StageNumber_Max becomes StageNumber + 1 when that is larger
			// and is saved, so clearing stage 5 with a maximum of 5 raises it to 6, while
			// replaying stage 3 changes nothing.
			float alpha = 0f;
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_clearSE();
			this.StageNumberObject_clear.GetComponent<TextMeshProUGUI>().text = "Stage " + StageSelectManager.StageNumber;
			if(StageSelectManager.StageNumber + 1 > StageSelectManager.StageNumber_Max)
            {
				StageSelectManager.StageNumber_Max = StageSelectManager.StageNumber + 1;
				PlayerPrefs.SetInt("StageNumber_Max", StageSelectManager.StageNumber_Max);
				PlayerPrefs.Save();
            }

			DOTween.To(() => alpha
							 , (float _alpha) => alpha = _alpha
							 , 0.7f
							 , 0.2f)
				   .OnUpdate(() => this.MosaicMaterial.SetFloat("_blurSizeXY", alpha));

			this.CanvasClear.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			this.CanvasClear.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutBack);

			// Only a clear with no wrong call and no hint records "StageNumber_Com_{N}", shows
			// "Completed!" and fires the three fireworks at 0.2, 0.7 and 1.0 seconds.
			if (this.SinglePlayer_OneTurn_Flag)
            {
				if (VibeScript.Vibe_flag)
				{
					Debug.Log("Vibe On");
					// Vibrates only when the vibration setting is on.
					Handheld.Vibrate();
				}
				this.CanvasSinglePlayerClearText.GetComponent<TextMeshProUGUI>().text = "Completed!";
				this.CanvasSinglePlayerClearText.GetComponent<TextMeshProUGUI>().fontSize = 80;
				PlayerPrefs.SetInt("StageNumber_Com_" + StageSelectManager.StageNumber,1);
				Debug.Log("StageNumber_Com_" + StageSelectManager.StageNumber + " is saved");
				PlayerPrefs.Save();
				//花火
				this.StartCoroutine(DelayMethod(0.2f, () =>
                {
					this.HanabiObjects_Single[0].GetComponent<ParticleSystem>().Play();
					GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_fireSE_2();
					StartCoroutine(DelayMethod(0.5f, () =>
                    {
						this.HanabiObjects_Single[1].GetComponent<ParticleSystem>().Play();
						GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_fireSE_1();
						StartCoroutine(DelayMethod(0.3f, () =>
                        {
							this.HanabiObjects_Single[2].GetComponent<ParticleSystem>().Play();
							GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_fireSE_2();
                        }));
                    }));
                }));
            }
			
			// The panel is shown last, after its content is set.
			this.CanvasSinglePlayerClear.SetActive(true);
		}
        /// <summary>
        /// Fades out, then 1 loads stage select, 2 reloads Main to retry, and 3 raises StageNumber
        /// and loads Main for the next stage; any other number fades without loading.
        /// </summary>
        public void SinglePlayerClearActions(int number)
		{
			this.situation = Situation.ReturnToTitle;
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
			this.CanvasFade.SetActive(true);
			this.alpha = 1f;
			DOTween.To(() => this.alpha
					  , (float _alpha) => this.alpha = _alpha
					  , 0f
					  , 0.5f).SetEase(Ease.Linear)//Easeは傾向ぐらいのニュアンス
					  .OnUpdate(() => this.fadeMaterial.SetFloat("_Threshold", this.alpha))
					  .OnComplete(() =>
					  {
						  if (number == 1)
						  {
							  SceneManager.LoadScene("StageSelect");
						  }
						  else if (number == 2)
						  {
							  SceneManager.LoadScene("Main");
						  }
						  else if (number == 3)
						  {
							  StageSelectManager.StageNumber++;
							  SceneManager.LoadScene("Main");
						  }
					  });

		}

		//----------マルチプレイ　クリア----------
		public void StartMultiPlayerClear()
		{
			// PlayerColor is the remaining player, and adding 1 matches the "P1" to "P5" badge
			// numbering from MapDimention.
			float alpha = 0f;
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_clearSE();
			this.CanvasMultiWinText.GetComponent<TextMeshProUGUI>().text = "Player " + ((int)this.PlayerColor + 1);
			DOTween.To(() => alpha
							 , (float _alpha) => alpha = _alpha
							 , 0.7f
							 , 0.2f)
				   .OnUpdate(() => this.MosaicMaterial.SetFloat("_blurSizeXY", alpha));
			if (VibeScript.Vibe_flag)
			{
				Handheld.Vibrate();
			}
			this.CanvasMultiClear.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			this.CanvasMultiClear.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutBack);

			this.CanvasMultiPlayerClear.SetActive(true);
		}
		/// <summary>
		/// Fades out, then 1 returns to the title and 2 reloads Main for a rematch; any other
		/// number fades without loading.
		/// </summary>
		public void MultiPlayerClearActions(int number)
        {
			this.situation = Situation.ReturnToTitle;
			GameObject.Find("SoundManager").GetComponent<SoundManager>().Play_TouchSE();
			this.CanvasFade.SetActive(true);
			this.alpha = 1f;
			DOTween.To(() => this.alpha
					  , (float _alpha) => this.alpha = _alpha
					  , 0f
					  , 0.5f).SetEase(Ease.Linear)//Easeは傾向ぐらいのニュアンス
					  .OnUpdate(() => this.fadeMaterial.SetFloat("_Threshold", this.alpha))
					  .OnComplete(() =>
					  {
						  if (number == 1)
						  {
							  SceneManager.LoadScene("title");
						  }
						  else if(number == 2)
                          {
							  SceneManager.LoadScene("Main");
						  }
					  });

		}
	}
}
