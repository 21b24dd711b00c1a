using System;

namespace Lorririx.API.Common{
    /// <summary>
    /// Builds random codes one character at a time from a Random seeded from a new Guid, so two
    /// instances created within the same tick produce different sequences.
    /// </summary>
    public class UniqueID{
        private string _strout;
        private Random _rnd;

        public UniqueID(){
            _rnd=new Random(Guid.NewGuid().GetHashCode());
        }

        /// <summary>
        /// 依次生成一个随机数或大写字母
        /// </summary>
        /// <returns>返回一个数字或大写字母</returns>
        private string GenOneRandomChar(){
            string strRet;
            // Picks a digit with probability 10/36 and a letter otherwise, so each of the 36
            // symbols is about equally likely overall.
            int iRnd= _rnd.Next(36);
            if (iRnd < 10){
                strRet = _rnd.Next(10).ToString();
            }else{
                // Adds 65 to 0–25, giving the uppercase letters 'A' to 'Z'.
                strRet = Convert.ToChar(_rnd.Next(26) + 65).ToString();
            }
            return strRet;
        }

        /// <summary>
        /// 依次生成一个随机数
        /// </summary>
        /// <returns>一个随机数</returns>
        private string GenOneRandomNum()
        {
            return _rnd.Next(10).ToString();
        }

        /// <summary>
        /// 生成一个随机字符串
        /// </summary>
        /// <param name="width">字符串长度</param>
        /// <param name="type">NUM:数字  其他:数字和大写字母</param>
        /// <returns>随机字符串</returns>
        public string GenUniqueID(int width,string type){
            // Reset on each call because the field is shared; a width of zero or less returns an
            // empty string.
            _strout=string.Empty;
            int i;
            // Only the exact, case-sensitive "NUM" gives digits only; any other value, including
            // null, mixes digits and letters.
            if (type == "NUM") {
                for (i = 0; i < width; i++) {
                    _strout = _strout + GenOneRandomNum();
                }
            } else {
                for (i = 0; i < width; i++) {
                    _strout = _strout + GenOneRandomChar();
                }
            }

            return _strout;
        }
    }
}
