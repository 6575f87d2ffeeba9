/*
 * Builds one puzzle stage from the static StageSelectManager.StageNumber. GetCircle switches on
 * that number, and for stages 1 to 99 it sends a fixed list of cells through InputMethod; stage
 * 100 only activates CanvasLastStage. Each InputMethod call marks the cell true in the caller's
 * grid, adds one to the caller's counter, passes x, y and a color to the GameManager's
 * circleInfomation, and tints the matching UI Image, which it finds by name. The overload with
 * seven parameters also copies the cell into one of three hint slots. GetCircle fetches the
 * GameManager into a shared field before any placement, and InputMethod depends on that field.
 * GetMapDimention reads the same stage number on its own to report the board width.
 */
using UnityEngine;
using UnityEngine.UI;

namespace zentefen
{
    /// <summary>
    /// ステージ番号からステージ情報を取得して入力する
    /// </summary>
    public class StageInfomation : MonoBehaviour
    {
        /// <summary>
        /// Set in the Inspector. Only the stage 100 branch of GetCircle touches it, calling
        /// SetActive(true), so it must be assigned before that stage loads or the call fails.
        /// </summary>
        [SerializeField] private GameObject CanvasLastStage;    // 最終ステージだった時に表示するオブジェクト
        /// <summary>
        /// GetCircle sets this with GetComponent on this same GameObject, and InputMethod reads it
        /// for every circle. It stays null until GetCircle runs. It also stays null if this object
        /// has no GameManager, and then the first circle placement throws.
        /// </summary>
        private GameManager gameManager;



        #region 円情報入力メソッド
        /// <summary>
        /// 指定した値を格納していく
        /// </summary>
        public void GetCircle(ref bool[,] Circle, ref int Circle_count, ref int[] Hint_x, ref int[] Hint_y)
        {
            //マネージャーの取得
            gameManager = this.gameObject.GetComponent<GameManager>();

            // Each cell listed for the current stage goes through InputMethod, so Circle gains
            // true entries and Circle_count grows by one per call. The counter is added to, not
            // reset, so its final value depends on what the caller passes in. Only array elements
            // are written and the array references are never replaced. Stage numbers with no case
            // here, such as 0, negatives or values above 100, leave all four arguments as they
            // were. Every index must fit the bounds of the caller's array, or the write throws.
            switch (StageSelectManager.StageNumber)
            {
                // Stage 1 places six circles, so Circle_count rises by 6, on the board
                // GetMapDimention sizes at 5. Hint slots 0, 1 and 2 receive (2,0), (2,1) and
                // (2,3). Because (1 − 1) / 9 % 5 = 0, every circle is tinted Red.
                case 1:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(2, 4, ref Circle, ref Circle_count);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 2 also adds six circles on a 5-wide board. Hints go to (1,4), (2,3) and
                // (3,2) in slots 0 to 2. It is still in the Red band.
                case 2:
                    InputMethod(0, 2, ref Circle, ref Circle_count);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(3, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 1, ref Circle, ref Circle_count);
                    break;

                // Stage 3 is the first 6-wide board, which its cells (5,2) and (5,4) need. It
                // places five circles, so Circle_count rises by 5, with hints (2,2), (2,4) and
                // (5,2).
                case 3:
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 4 places six circles, with hints at (0,5), (2,4) and (5,0). The hint calls
                // are not grouped at the start, because each call names its own slot.
                case 4:
                    InputMethod(0, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 5 adds seven circles. The hints land at (1,1), (1,4) and (4,1), in slots
                // 0, 1 and 2.
                case 5:
                    InputMethod(0, 3, ref Circle, ref Circle_count);
                    InputMethod(1, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 2, ref Circle, ref Circle_count);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(4, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 6 adds eight circles with hints (0,5), (1,4) and (5,0). Its first and last
                // hint cells are the same as stage 4's.
                case 6:
                    InputMethod(0, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 7 places six circles with hints (1,2), (2,4) and (3,1). It is in the Red
                // band, since (7 − 1) / 9 is 0.
                case 7:
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 8 places six circles, with hints (3,1), (3,4) and (4,1) going to slots 0
                // to 2.
                case 8:
                    InputMethod(0, 3, ref Circle, ref Circle_count);
                    InputMethod(1, 0, ref Circle, ref Circle_count);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 9 is the last Red stage of the first band, since (9 − 1) / 9 = 0. It
                // places six circles, and the three hints (0,1), (0,5) and (1,2) are placed before
                // the plain circles.
                case 9:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(1, 4, ref Circle, ref Circle_count);
                    InputMethod(2, 1, ref Circle, ref Circle_count);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 10 starts the Blue band because (10 − 1) / 9 = 1. It places eight circles,
                // so Circle_count rises by 8, with hints (0,1), (0,2) and (1,1).
                case 10:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(0, 4, ref Circle, ref Circle_count);
                    InputMethod(1, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(1, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    InputMethod(5, 1, ref Circle, ref Circle_count);
                    break;

                // Stage 11 places six circles, with hints (0,1), (0,3) and (2,5).
                case 11:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(1, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 12 adds nine circles, one per call, with hints (1,2), (2,4) and (3,4).
                case 12:
                    InputMethod(0, 0, ref Circle, ref Circle_count);
                    InputMethod(1, 0, ref Circle, ref Circle_count);
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 5, ref Circle, ref Circle_count);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 13 fills hint slot 2 before slot 1. The call at (2,3) writes index 2, and
                // the later call at (4,5) writes index 1. That leaves Hint_x = {0, 4, 2} and
                // Hint_y = {1, 5, 3}, from six circles in all.
                case 13:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    break;

                // Stage 14 places seven circles, with hints (0,2), (1,4) and (5,2).
                case 14:
                    InputMethod(0, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 5, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 15 places six circles, with hints (0,2), (2,0) and (2,4).
                case 15:
                    InputMethod(0, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 16 places eight circles, and its three hints are the adjacent cells (2,0),
                // (2,1) and (2,2).
                case 16:
                    InputMethod(0, 5, ref Circle, ref Circle_count);
                    InputMethod(1, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(2, 5, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 17 lists (1,1) before (0,3). The order does not change the grid, but it
                // does set the order in which coordinates reach circleInfomation. It places eight
                // circles, with hints (0,3), (2,1) and (3,3).
                case 17:
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 5, ref Circle, ref Circle_count);
                    InputMethod(2, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 18 is the last Blue stage of its band, since (18 − 1) / 9 = 1. It places
                // six circles, with hints (0,4), (3,0) and (3,4).
                case 18:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(0, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 19 opens the Yellow band, since (19 − 1) / 9 = 2. It places seven circles,
                // with hints (3,2), (5,0) and (5,5).
                case 19:
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 3, ref Circle, ref Circle_count);
                    InputMethod(1, 5, ref Circle, ref Circle_count);
                    InputMethod(3, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 3, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 20 places eight circles. Slot 1 gets (5,1) and slot 2 gets (4,5), even
                // though (4,5) is placed first, so Hint_x ends as {0, 5, 4}.
                case 20:
                    InputMethod(0, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 3, ref Circle, ref Circle_count);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 21 places seven circles. Slot 2 is (0,5) and slot 1 is (5,0), again
                // written out of slot order.
                case 21:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(1, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 22 places seven circles, with hints (0,1), (1,0) and (4,3).
                case 22:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 4, ref Circle, ref Circle_count);
                    InputMethod(1, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(1, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(4, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 23 is the last 6-wide board before the run of 5-wide ones. It places seven
                // circles, with hints (0,2), (0,3) and (1,4).
                case 23:
                    InputMethod(0, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(2, 4, ref Circle, ref Circle_count);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(4, 1, ref Circle, ref Circle_count);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 24 returns to a 5-wide board, so every index here stays at 4 or below. It
                // places six circles, with slot 2 = (0,3) written first, then slot 0 = (1,4) and
                // slot 1 = (2,4).
                case 24:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    break;

                // Stage 25 places six circles, with hints (0,4), (1,3) and (3,3).
                case 25:
                    InputMethod(0, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(3, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 26 places six circles, with hints (0,1), (0,3) and (3,4).
                case 26:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 27 is the last Yellow stage of the band, since (27 − 1) / 9 = 2. It places
                // six circles, with hints (0,3), (1,1) and (2,4).
                case 27:
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(3, 3, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    break;

                // Stage 28 is Orange, since (28 − 1) / 9 = 3, and it is the last 5-wide stage. It
                // places seven circles, and slot 2 = (1,2) is written before slot 1 = (2,3).
                case 28:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 4, ref Circle, ref Circle_count);
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(2, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 29 goes back to 6 wide. It places eight circles, with hints (0,5), (1,2)
                // and (2,1).
                case 29:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(0, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(2, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 5, ref Circle, ref Circle_count);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    break;

                // Stage 30 places eight circles, with hints (0,5), (3,5) and (4,1).
                case 30:
                    InputMethod(0, 3, ref Circle, ref Circle_count);
                    InputMethod(0, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 31 places its four plain circles first and the hints (4,3), (4,5) and
                // (5,4) last, seven circles in all.
                case 31:
                    InputMethod(1, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(4, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 32 places eight circles, with hints (0,2), (1,5) and (3,1).
                case 32:
                    InputMethod(0, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 3, ref Circle, ref Circle_count);
                    InputMethod(1, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 3, ref Circle, ref Circle_count);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 33 places nine circles, with hints (0,1), (1,0) and (1,4).
                case 33:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 3, ref Circle, ref Circle_count);
                    InputMethod(1, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 34 places seven circles, with hints (2,4), (3,1) and (5,1).
                case 34:
                    InputMethod(0, 3, ref Circle, ref Circle_count);
                    InputMethod(1, 5, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 35 places six circles, with hints (1,2), (2,5) and (5,4).
                case 35:
                    InputMethod(0, 3, ref Circle, ref Circle_count);
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    InputMethod(5, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 36 is the last of the Orange band, since (36 − 1) / 9 = 3. It places six
                // circles, with hints (2,1), (2,2) and (3,3).
                case 36:
                    InputMethod(1, 3, ref Circle, ref Circle_count);
                    InputMethod(2, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 5, ref Circle, ref Circle_count);
                    InputMethod(3, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    break;

                // Stage 37 starts Green, since (37 − 1) / 9 = 4. It places six circles, with hints
                // (2,2), (3,1) and (4,1).
                case 37:
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 38 places six circles, with hints (0,5), (2,4) and (4,2).
                case 38:
                    InputMethod(0, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    break;

                // Stage 39 places five circles, so Circle_count rises by 5. The hints are the
                // first three calls: (0,1), (1,0) and (1,3).
                case 39:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(1, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 40 places six circles, with hints (0,1), (0,5) and (1,2). These are the
                // same three hint cells as stage 9, though the remaining circles differ.
                case 40:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(1, 4, ref Circle, ref Circle_count);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 41 places six circles, with hints (1,2), (2,1) and (4,1).
                case 41:
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(4, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 42 places seven circles, with hints (2,2), (2,5) and (3,5).
                case 42:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(0, 3, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    break;

                // Stage 43 places six circles, with hints (0,1), (1,0) and (4,0).
                case 43:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 3, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 1, ref Circle, ref Circle_count);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 44 places seven circles, with hints (0,3), (1,1) and (2,4).
                case 44:
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 3, ref Circle, ref Circle_count);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 45 ends the Green band and the 6-wide run. It places five circles, with
                // hints (2,1), (2,2) and (3,4).
                case 45:
                    InputMethod(2, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 46 is the first 7-wide board, which (6,0) and (6,1) need. The color wraps
                // back to Red because (46 − 1) / 9 = 5 and 5 % 5 = 0. It places eight circles,
                // with hints (1,4), (2,5) and (5,0).
                case 46:
                    InputMethod(1, 2, ref Circle, ref Circle_count);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 0, ref Circle, ref Circle_count);
                    InputMethod(6, 1, ref Circle, ref Circle_count);
                    break;

                // Stage 47 places nine circles, with hints (0,3), (2,6) and (3,1).
                case 47:
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 3, ref Circle, ref Circle_count);
                    InputMethod(2, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 4, ref Circle, ref Circle_count);
                    InputMethod(6, 0, ref Circle, ref Circle_count);
                    break;

                // Stage 48 places seven circles, with hints (3,2), (3,3) and (4,1).
                case 48:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 5, ref Circle, ref Circle_count);
                    InputMethod(3, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 4, ref Circle, ref Circle_count);
                    InputMethod(6, 6, ref Circle, ref Circle_count);
                    break;

                // Stage 49 places nine circles, with hints on the adjacent cells (2,0), (2,1) and
                // (2,2).
                case 49:
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 3, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(2, 6, ref Circle, ref Circle_count);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 50 places nine circles. Its hints (0,2), (0,4) and (1,1) are all placed
                // before the plain circles.
                case 50:
                    InputMethod(0, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(1, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(1, 3, ref Circle, ref Circle_count);
                    InputMethod(1, 5, ref Circle, ref Circle_count);
                    InputMethod(2, 6, ref Circle, ref Circle_count);
                    InputMethod(3, 6, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    InputMethod(5, 1, ref Circle, ref Circle_count);
                    break;

                // Stage 51 places eight circles, with hints (0,4), (3,0) and (3,4).
                case 51:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(0, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 6, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 52 places six circles, with hints (2,3), (3,6) and (6,5).
                case 52:
                    InputMethod(1, 4, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 6, ref Circle, ref Circle_count);
                    InputMethod(6, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 53 places seven circles, with hints (3,5), (4,2) and (6,2).
                case 53:
                    InputMethod(1, 4, ref Circle, ref Circle_count);
                    InputMethod(2, 6, ref Circle, ref Circle_count);
                    InputMethod(3, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(4, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    InputMethod(6, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 6, ref Circle, ref Circle_count);
                    break;

                // Stage 54 is the last 7-wide stage and the last Red stage of that band. It places
                // seven circles, with hints (0,3), (1,5) and (3,6).
                case 54:
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 1, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(3, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    InputMethod(4, 6, ref Circle, ref Circle_count);
                    break;

                // Stage 55 begins the 8-wide boards, which (2,7) needs. It is Blue again, since
                // (55 − 1) / 9 = 6 and 6 % 5 = 1. It places eight circles, with hints (1,4), (1,5)
                // and (2,2).
                case 55:
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(2, 7, ref Circle, ref Circle_count);
                    InputMethod(3, 5, ref Circle, ref Circle_count);
                    InputMethod(4, 6, ref Circle, ref Circle_count);
                    InputMethod(5, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 56 places eight circles, with hints (1,4), (3,3) and (5,4).
                case 56:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 5, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    InputMethod(5, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 7, ref Circle, ref Circle_count);
                    break;

                // Stage 57 places eight circles, with hints (3,0), (7,1) and (7,5).
                case 57:
                    InputMethod(1, 0, ref Circle, ref Circle_count);
                    InputMethod(1, 4, ref Circle, ref Circle_count);
                    InputMethod(1, 7, ref Circle, ref Circle_count);
                    InputMethod(3, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 6, ref Circle, ref Circle_count);
                    InputMethod(7, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(7, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 58 adds ten circles, so Circle_count rises by 10, with hints (2,4), (2,5)
                // and (3,3).
                case 58:
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 6, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    InputMethod(6, 4, ref Circle, ref Circle_count);
                    InputMethod(7, 0, ref Circle, ref Circle_count);
                    InputMethod(7, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 59 places nine circles, with hints (0,5), (2,0) and (5,7).
                case 59:
                    InputMethod(0, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 7, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(5, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 6, ref Circle, ref Circle_count);
                    InputMethod(7, 0, ref Circle, ref Circle_count);
                    InputMethod(7, 2, ref Circle, ref Circle_count);
                    InputMethod(7, 7, ref Circle, ref Circle_count);
                    break;

                // Stage 60 places nine circles, with hints (1,3), (2,2) and (5,7).
                case 60:
                    InputMethod(1, 0, ref Circle, ref Circle_count);
                    InputMethod(1, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 4, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 3, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    InputMethod(5, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 6, ref Circle, ref Circle_count);
                    InputMethod(7, 0, ref Circle, ref Circle_count);
                    break;

                // Stage 61 places eight circles, with hints (2,3), (3,5) and (4,5).
                case 61:
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 5, ref Circle, ref Circle_count);
                    InputMethod(3, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 6, ref Circle, ref Circle_count);
                    InputMethod(3, 7, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 62 has the most calls of any case, twelve circles, so Circle_count rises
                // by 12. Its hints are (3,3), (4,2) and (4,4).
                case 62:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 7, ref Circle, ref Circle_count);
                    InputMethod(2, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    InputMethod(6, 1, ref Circle, ref Circle_count);
                    InputMethod(7, 4, ref Circle, ref Circle_count);
                    InputMethod(7, 6, ref Circle, ref Circle_count);
                    break;

                // Stage 63 is the last Blue stage of the band. It places ten circles, with hints
                // (2,2), (6,0) and (7,1).
                case 63:
                    InputMethod(0, 5, ref Circle, ref Circle_count);
                    InputMethod(0, 6, ref Circle, ref Circle_count);
                    InputMethod(0, 7, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 5, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    InputMethod(6, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(7, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(7, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 64 is Yellow, since (64 − 1) / 9 = 7 and 7 % 5 = 2. It places eight
                // circles, with hints (0,1), (4,5) and (7,5).
                case 64:
                    InputMethod(0, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 7, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    InputMethod(7, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 65 places eight circles, with hints (0,2), (1,6) and (5,6).
                case 65:
                    InputMethod(0, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 4, ref Circle, ref Circle_count);
                    InputMethod(1, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(5, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 2, ref Circle, ref Circle_count);
                    InputMethod(6, 3, ref Circle, ref Circle_count);
                    InputMethod(6, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 66 places seven circles, with hints (0,3), (1,6) and (3,7).
                case 66:
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 7, ref Circle, ref Circle_count);
                    InputMethod(6, 2, ref Circle, ref Circle_count);
                    InputMethod(6, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 67 places eight circles, with hints (0,3), (0,4) and (4,7).
                case 67:
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(4, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 1, ref Circle, ref Circle_count);
                    InputMethod(6, 3, ref Circle, ref Circle_count);
                    InputMethod(6, 6, ref Circle, ref Circle_count);
                    break;

                // Stage 68 places seven circles, with hints (0,3), (3,0) and (3,7).
                case 68:
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 7, ref Circle, ref Circle_count);
                    InputMethod(5, 1, ref Circle, ref Circle_count);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    InputMethod(6, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 69 places eight circles, with hints (0,3), (3,7) and (7,4).
                case 69:
                    InputMethod(0, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 7, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(3, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count);
                    InputMethod(7, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 70 places eight circles, with hints (3,7), (4,7) and (7,3).
                case 70:
                    InputMethod(0, 4, ref Circle, ref Circle_count);
                    InputMethod(2, 0, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count);
                    InputMethod(3, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(4, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(6, 0, ref Circle, ref Circle_count);
                    InputMethod(7, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 71 places (7,4) before (7,2), out of row order. It places eight circles,
                // with hints (1,3), (4,0) and (7,4).
                case 71:
                    InputMethod(0, 5, ref Circle, ref Circle_count);
                    InputMethod(1, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 7, ref Circle, ref Circle_count);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 6, ref Circle, ref Circle_count);
                    InputMethod(7, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(7, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 72 closes the Yellow band. It places eight circles, with hints (3,1),
                // (5,2) and (6,3).
                case 72:
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 6, ref Circle, ref Circle_count);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(4, 7, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(6, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 7, ref Circle, ref Circle_count);
                    InputMethod(7, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 73 is Orange, since (73 − 1) / 9 = 8 and 8 % 5 = 3. It places eight
                // circles, with hints (1,4), (2,2) and (5,6).
                case 73:
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 7, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 1, ref Circle, ref Circle_count);
                    InputMethod(6, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 74 places nine circles, with hints (1,4), (2,2) and (2,6).
                case 74:
                    InputMethod(0, 2, ref Circle, ref Circle_count);
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 7, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 7, ref Circle, ref Circle_count);
                    InputMethod(6, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 75 places eight circles, with hints (1,7), (2,6) and (4,4).
                case 75:
                    InputMethod(0, 2, ref Circle, ref Circle_count);
                    InputMethod(1, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 3, ref Circle, ref Circle_count);
                    InputMethod(2, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 7, ref Circle, ref Circle_count);
                    InputMethod(7, 1, ref Circle, ref Circle_count);
                    break;

                // Stage 76 places ten circles, with hints (2,3), (2,5) and (5,1).
                case 76:
                    InputMethod(0, 2, ref Circle, ref Circle_count);
                    InputMethod(0, 4, ref Circle, ref Circle_count);
                    InputMethod(2, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(4, 6, ref Circle, ref Circle_count);
                    InputMethod(5, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 7, ref Circle, ref Circle_count);
                    InputMethod(7, 1, ref Circle, ref Circle_count);
                    break;

                // Stage 77 places eight circles, with hints (2,4), (3,2) and (4,5).
                case 77:
                    InputMethod(0, 2, ref Circle, ref Circle_count);
                    InputMethod(1, 6, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    InputMethod(5, 4, ref Circle, ref Circle_count);
                    InputMethod(7, 1, ref Circle, ref Circle_count);
                    break;

                // Stage 78 places seven circles, with hints (1,3), (2,5) and (5,5).
                case 78:
                    InputMethod(0, 7, ref Circle, ref Circle_count);
                    InputMethod(1, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(4, 7, ref Circle, ref Circle_count);
                    InputMethod(5, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 79 places nine circles, with hints (0,4), (2,4) and (5,4), all sharing y =
                // 4.
                case 79:
                    InputMethod(0, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(0, 7, ref Circle, ref Circle_count);
                    InputMethod(1, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 5, ref Circle, ref Circle_count);
                    InputMethod(4, 1, ref Circle, ref Circle_count);
                    InputMethod(5, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 0, ref Circle, ref Circle_count);
                    InputMethod(6, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 80 places six circles, with hints (0,4), (2,7) and (5,1).
                case 80:
                    InputMethod(0, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(2, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 6, ref Circle, ref Circle_count);
                    InputMethod(7, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 81 closes the Orange band. It places seven circles, with hints (3,4),
                // (5,2) and (5,6).
                case 81:
                    InputMethod(0, 5, ref Circle, ref Circle_count);
                    InputMethod(2, 2, ref Circle, ref Circle_count);
                    InputMethod(3, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 82 is Green, since (82 − 1) / 9 = 9 and 9 % 5 = 4. It places seven
                // circles, with hints (4,0), (5,0) and (5,3).
                case 82:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 4, ref Circle, ref Circle_count);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(5, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 83 places seven circles, with hints (1,3), (2,6) and (4,2).
                case 83:
                    InputMethod(1, 0, ref Circle, ref Circle_count);
                    InputMethod(1, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    InputMethod(6, 0, ref Circle, ref Circle_count);
                    InputMethod(6, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 84 places seven circles, with hints (1,3), (3,0) and (6,3).
                case 84:
                    InputMethod(0, 7, ref Circle, ref Circle_count);
                    InputMethod(1, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 5, ref Circle, ref Circle_count);
                    InputMethod(6, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(7, 0, ref Circle, ref Circle_count);
                    InputMethod(7, 6, ref Circle, ref Circle_count);
                    break;

                // Stage 85 places seven circles, with hints (0,6), (3,6) and (5,1).
                case 85:
                    InputMethod(0, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 4, ref Circle, ref Circle_count);
                    InputMethod(3, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    InputMethod(5, 4, ref Circle, ref Circle_count);
                    InputMethod(6, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 86 places nine circles. Its hints (1,2), (2,0) and (2,3) are placed first.
                case 86:
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(2, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(3, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 6, ref Circle, ref Circle_count);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    InputMethod(6, 6, ref Circle, ref Circle_count);
                    break;

                // Stage 87 places seven circles, with hints (3,5), (4,7) and (6,7).
                case 87:
                    InputMethod(0, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 0, ref Circle, ref Circle_count);
                    InputMethod(3, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(4, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 1, ref Circle, ref Circle_count);
                    InputMethod(6, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(7, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 88 places nine circles, with hints (1,3), (1,6) and (3,2).
                case 88:
                    InputMethod(1, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(3, 6, ref Circle, ref Circle_count);
                    InputMethod(4, 0, ref Circle, ref Circle_count);
                    InputMethod(5, 6, ref Circle, ref Circle_count);
                    InputMethod(6, 0, ref Circle, ref Circle_count);
                    InputMethod(6, 2, ref Circle, ref Circle_count);
                    break;

                // Stage 89 places six circles, with hints (1,1), (3,0) and (3,7).
                case 89:
                    InputMethod(0, 5, ref Circle, ref Circle_count);
                    InputMethod(1, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 1, ref Circle, ref Circle_count);
                    InputMethod(7, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 90 ends the Green band. It places seven circles, with hints (2,2), (2,6)
                // and (5,2).
                case 90:
                    InputMethod(2, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 4, ref Circle, ref Circle_count);
                    InputMethod(2, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 4, ref Circle, ref Circle_count);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    InputMethod(5, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 91 wraps to Red, since (91 − 1) / 9 = 10 and 10 % 5 = 0. It places seven
                // circles, with hints (3,1), (3,6) and (6,1).
                case 91:
                    InputMethod(1, 4, ref Circle, ref Circle_count);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 4, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    InputMethod(6, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 6, ref Circle, ref Circle_count);
                    break;

                // Stage 92 places seven circles, with hints (2,5), (2,6) and (3,3).
                case 92:
                    InputMethod(1, 1, ref Circle, ref Circle_count);
                    InputMethod(2, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 1, ref Circle, ref Circle_count);
                    InputMethod(3, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 2, ref Circle, ref Circle_count);
                    InputMethod(7, 4, ref Circle, ref Circle_count);
                    break;

                // Stage 93 places seven circles, with hints (1,2), (2,5) and (7,0).
                case 93:
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 7, ref Circle, ref Circle_count);
                    InputMethod(4, 1, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    InputMethod(5, 6, ref Circle, ref Circle_count);
                    InputMethod(7, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    break;

                // Stage 94 places eight circles, with hints (3,1), (4,5) and (7,0).
                case 94:
                    InputMethod(1, 5, ref Circle, ref Circle_count);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(4, 2, ref Circle, ref Circle_count);
                    InputMethod(4, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    InputMethod(6, 7, ref Circle, ref Circle_count);
                    InputMethod(7, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(7, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 95 places seven circles, with hints (0,4), (1,2) and (6,2).
                case 95:
                    InputMethod(0, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(1, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 6, ref Circle, ref Circle_count);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    InputMethod(5, 0, ref Circle, ref Circle_count);
                    InputMethod(6, 2, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(7, 5, ref Circle, ref Circle_count);
                    break;

                // Stage 96 places seven circles, with hints (1,3), (5,1) and (5,5).
                case 96:
                    InputMethod(0, 4, ref Circle, ref Circle_count);
                    InputMethod(1, 3, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 7, ref Circle, ref Circle_count);
                    InputMethod(5, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(5, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(6, 0, ref Circle, ref Circle_count);
                    InputMethod(6, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 97 places seven circles, with hints (1,5), (3,1) and (3,6).
                case 97:
                    InputMethod(0, 1, ref Circle, ref Circle_count);
                    InputMethod(1, 5, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 3, ref Circle, ref Circle_count);
                    InputMethod(3, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(5, 5, ref Circle, ref Circle_count);
                    InputMethod(7, 1, ref Circle, ref Circle_count);
                    break;

                // Stage 98 places seven circles, with hints (1,6), (3,0) and (3,7).
                case 98:
                    InputMethod(1, 2, ref Circle, ref Circle_count);
                    InputMethod(1, 6, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(3, 0, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(3, 5, ref Circle, ref Circle_count);
                    InputMethod(3, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(4, 7, ref Circle, ref Circle_count);
                    InputMethod(5, 3, ref Circle, ref Circle_count);
                    break;

                // Stage 99 is the last stage with cells. It places seven circles, with hints
                // (1,4), (3,7) and (6,1), and is still Red, since (99 − 1) / 9 = 10 and 10 % 5 =
                // 0.
                case 99:
                    InputMethod(1, 4, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 0);
                    InputMethod(2, 1, ref Circle, ref Circle_count);
                    InputMethod(3, 7, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 1);
                    InputMethod(4, 3, ref Circle, ref Circle_count);
                    InputMethod(6, 1, ref Circle, ref Circle_count, ref Hint_x, ref Hint_y, 2);
                    InputMethod(7, 0, ref Circle, ref Circle_count);
                    InputMethod(7, 6, ref Circle, ref Circle_count);
                    break;
                // Stage 100 places nothing. Circle, Circle_count and both hint arrays come back
                // exactly as passed, and gameManager is fetched but never used. GetMapDimention
                // answers 5 for this stage through its default branch.
                case 100:
                    // Activating the serialized object is the only effect of this branch. Nothing
                    // in this class deactivates it again.
                    CanvasLastStage.SetActive(true);
                    break;
            }
        }
        #endregion



        #region マップ盤面情報提供メソッド
        //マップ盤面の型を決める
        /// <summary>
        /// 5×5または6×6または7×7または8×8マップかを教えてくれます
        /// </summary>
        /// <returns>5×5か6×6か7×7か8×8</returns>
        public int GetMapDimention()
        {
            // Reads the same static stage number as GetCircle but does not need GetCircle to have
            // run. For example, stage 3 places (5,2) and gets 6, stage 46 places (6,0) and gets 7,
            // and stage 55 places (2,7) and gets 8.
            switch (StageSelectManager.StageNumber)
            {
                // Stages 1 and 2 use coordinates no higher than 4, which fits a 5-wide board.
                case 1:
                case 2:
                    return 5;

                #region ステージ3から23は6×6
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                #endregion
                    // Stages 3 through 23 all fall through to this single return of 6.
                    return 6;

                #region ステージ24から28は5×5
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                #endregion
                    // Stages 24 to 28 drop back to 5 after the 6-wide run. Their circle lists in
                    // GetCircle keep every index at 4 or less.
                    return 5;

                #region ステージ29から45は6×6
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                #endregion
                    // Stages 29 to 45 return 6, matching indices up to 5 in their circle lists.
                    return 6;

                #region ステージ46から54は7×7
                case 46:
                case 47:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                #endregion
                    // Stages 46 to 54 return 7, since their lists reach index 6.
                    return 7;

                #region ステージ55から99は8×8
                case 55:
                case 56:
                case 57:
                case 58:
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 68:
                case 69:
                case 70:
                case 71:
                case 72:
                case 73:
                case 74:
                case 75:
                case 76:
                case 77:
                case 78:
                case 79:
                case 80:
                case 81:
                case 82:
                case 83:
                case 84:
                case 85:
                case 86:
                case 87:
                case 88:
                case 89:
                case 90:
                case 91:
                case 92:
                case 93:
                case 94:
                case 95:
                case 96:
                case 97:
                case 98:
                case 99:
                #endregion
                    // Stages 55 to 99 return 8, the widest size this method reports.
                    return 8;
                default:
                    // Every other number falls back to 5, including stage 100, 0 and negatives, so
                    // no input makes this method fail.
                    return 5;
            }
        }
        #endregion



        #region 円配置メソッド
        /// <summary>
        /// 円を配置し、ステージ群に応じた色を付ける
        /// </summary>
        private void InputMethod(int x, int y, ref bool[,] Circle, ref int Circle_count)
        {
            // Marks the cell in the caller's grid, with x as the first index and y as the second.
            // The GameObject name below uses the same order. Placing one cell twice would leave it
            // true but count it twice, because the counter follows calls, not distinct cells.
            Circle[x, y] = true;
            // Passes x, then y, then the color to the GameManager's circleInfomation. gameManager
            // must already hold the component that GetCircle fetched, and GetCircle is the only
            // route into this method.
            gameManager.circleInfomation.Set_x(x);
            gameManager.circleInfomation.Set_y(y);
            // Because the counter is passed by ref, the increment is visible to the caller. Stage
            // 1's six calls take a starting count of 0 to 6.
            Circle_count = Circle_count + 1;

            //9ステージごとに色が変わる
            switch ((StageSelectManager.StageNumber - 1) / 9 % 5)
            {
                // The band is (StageNumber − 1) / 9 with integer division, then modulo 5. Stages 1
                // to 9 give 0, stages 10 to 18 give 1, and stage 46 gives 45 / 9 = 5, 5 % 5 = 0,
                // restarting at Red. GetCircle only calls here for stages 1 to 99, so the value is
                // always in 0 to 4 and exactly one case runs.
                case 0:
                    gameManager.circleInfomation.Set_color(GameManager.KyoenColor.Red);
                    // The name is built from the coordinates, so (2,3) looks up "Circle2_3".
                    // GameObject.Find only sees active objects and returns null when nothing
                    // matches, and then GetComponent throws. The found object also needs an Image
                    // component, or setting its color throws.
                    GameObject.Find("Circle" + x + "_" + y).GetComponent<Image>().color = new Color(1f, 0.3254902f, 0.3254902f, 1f);
                    break;

                case 1:
                    // Band 1, stages 10 to 18 and 55 to 63, stores Blue in circleInfomation and
                    // sets the matching tint on the Image.
                    gameManager.circleInfomation.Set_color(GameManager.KyoenColor.Blue);
                    GameObject.Find("Circle" + x + "_" + y).GetComponent<Image>().color = new Color(0.39215687f, 0.38431373f, 1f, 1f);
                    break;

                case 2:
                    // Band 2, stages 19 to 27 and 64 to 72, stores Yellow. Its tint is full red
                    // plus full green, with no blue.
                    gameManager.circleInfomation.Set_color(GameManager.KyoenColor.Yellow);
                    GameObject.Find("Circle" + x + "_" + y).GetComponent<Image>().color = new Color(1f, 1f, 0f, 1f);
                    break;

                case 3:
                    // Band 3, stages 28 to 36 and 73 to 81, stores Orange along with its tint.
                    gameManager.circleInfomation.Set_color(GameManager.KyoenColor.Orange);
                    GameObject.Find("Circle" + x + "_" + y).GetComponent<Image>().color = new Color(0.9372549f, 0.45882353f, 0.050980393f, 1f);
                    break;

                case 4:
                    // Band 4, stages 37 to 45 and 82 to 90, stores Green. Band 0 (Red) covers
                    // three runs: stages 1 to 9, 46 to 54 and 91 to 99.
                    gameManager.circleInfomation.Set_color(GameManager.KyoenColor.Green);
                    GameObject.Find("Circle" + x + "_" + y).GetComponent<Image>().color = new Color(0f, 0.5019608f, 0f, 1f);
                    break;
            }
        }

        /// <summary>
        /// 円を配置し、ヒントの位置として記録する
        /// </summary>
        private void InputMethod(int x, int y, ref bool[,] Circle, ref int Circle_count, ref int[] Hint_x, ref int[] Hint_y, int number)
        {
            // Places and colors the circle first through the four-parameter overload, so a hint
            // cell is also marked true in Circle and counted in Circle_count.
            InputMethod(x, y, ref Circle, ref Circle_count);
            // Writes the cell into slot number of both arrays. Every GetCircle call passes 0, 1 or
            // 2, so each array needs at least three elements, and a slot written twice keeps only
            // the last cell. Slots are filled by number, not by call order, as stages 13, 20, 21,
            // 24 and 28 show.
            Hint_x[number] = x;
            Hint_y[number] = y;
        }
        #endregion
    }
}
