/*
 * An exception that carries a printed message and a numeric response code, both shown by ToString.
 */
using System;

namespace JalvaNex
{
    /// <summary>
    /// GigEコントロールのコントロールコードのやりとりのエラー内容を通知
    /// デバイスにErrorを返して、注意を喚起すると同時に、ソフトウェアで例外処理にてダイアログ表示
    /// やユーザーの次の対応を、正しくアシストする必要がある。
    /// </summary>
    public sealed class DeviceException : Exception
    {
        private string printedMessage;
        private int responseCode;

        public DeviceException(string message, string printedMessage, int responseCode)
            : base(message)
        {
            this.printedMessage = printedMessage;
            this.responseCode = responseCode;
        }

        public override string ToString()
        {
            // Example: Message "Write", printedMessage "Reg" and code 255 give "Write:Reg(ff):"
            // plus DeviceInfoHelper's description and a closing ")".
            return 
                this.Message
                + ":" + printedMessage 
                + "(" + responseCode.ToString("x") + ")" + ":" 
                +DeviceInfoHelper.DescribeError(responseCode)
                +")";
        }
    } // Class
} // Namespace
