/*
 * Four integers, one per table side, held in static fields behind static read/write properties
 * that store any value unchanged. Because every member is static, all callers share one set of
 * values and the last write wins.
 */
namespace BRIDEMEX
{
    public class DIR_LTBR
    {
        /// <summary>
        /// 底部， 离你最近的人
        /// </summary>
        private static int Bottom;

        /// <summary>
        /// 顶部
        /// </summary>
        private static int Top;

        /// <summary>
        /// 左边
        /// </summary>
        private static int Left;

        /// <summary>
        /// 右边
        /// </summary>
        private static int Right;

        /// <summary>
        /// Plain pass-through to the static field: there is no range check, so negative or
        /// out-of-range seat values are kept as given.
        /// </summary>
        public static int Bottom1
        {
            get
            {
                return Bottom;
            }

            set
            {
                Bottom = value;
            }
        }

        public static int Top1
        {
            get
            {
                return Top;
            }

            set
            {
                Top = value;
            }
        }

        public static int Left1
        {
            get
            {
                return Left;
            }

            set
            {
                Left = value;
            }
        }

        public static int Right1
        {
            get
            {
                return Right;
            }

            set
            {
                Right = value;
            }
        }
    }
}
