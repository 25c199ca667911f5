/*
 * Redirects certain window messages from one control to another before normal dispatch. When added
 * as an application message filter, PreFilterMessage checks each message addressed to the source
 * control's handle. Message 0x21 is answered with result 3 and swallowed. Messages 0x200 through
 * 0x206 have the point packed in LParam translated from the source's client coordinates to the
 * target's, are delivered to the target through the static SendMessage, and are then swallowed.
 * SendMessage calls the target control's own window procedure directly through reflection.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IOBoard_Feature_ArbitraryWaveform
{
    public class MyMessageFilter : System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Control whose messages are intercepted. Only messages addressed to its own handle match,
        /// not those addressed to its child controls.
        /// </summary>
        System.Windows.Forms.Control from;
        /// <summary>
        /// Control that receives the forwarded messages, with points expressed in its client
        /// coordinates.
        /// </summary>
        System.Windows.Forms.Control to;
        /// <summary>
        /// Calls the target control's window procedure with the message, as user32's SendMessage
        /// does, so the forwarding also works where there is no user32 (Mono on Linux).
        /// </summary>
        public static int SendMessage(
        int hwnd,
        int msg,
        int wparam,
        int lparam)
        {
            // A handle that does not belong to a control of this process yields null, and the call
            // then returns 0 without sending anything.
            System.Windows.Forms.Control target = System.Windows.Forms.Control.FromHandle((IntPtr)hwnd);
            if (target == null)
                return 0;
            object[] args = new object[] { System.Windows.Forms.Message.Create((IntPtr)hwnd, msg, (IntPtr)wparam, (IntPtr)lparam) };
            // WndProc is protected, so it is reached through reflection. It takes the message by
            // reference, and reflection writes the updated message back into args[0].
            typeof(System.Windows.Forms.Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, args);
            // Reads the result that the target's window procedure stored in the message.
            return (int)((System.Windows.Forms.Message)args[0]).Result;
        }

        public MyMessageFilter(System.Windows.Forms.Control CaptureFrom, System.Windows.Forms.Control SendTo)
        {
            from = CaptureFrom;
            to = SendTo;
        }

        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            // Any exception thrown in here is swallowed and the method returns false, which lets
            // the message go through normal dispatch.
            try
            {
                if (((m.Msg == 0x21) && (m.HWnd == this.from.Handle)))
                {
                    // Result 3 goes back to the sender, and returning true stops the message from
                    // reaching the source control.
                    m.Result = (IntPtr)(3);
                    return true;
                }
                else if (((m.Msg == 0x200) && (m.HWnd == this.from.Handle)))
                {
                    ushort x = (ushort)(m.LParam.ToInt32() & 0xFFFF);	//获得低位值，即x坐标
                    ushort y = (ushort)(m.LParam.ToInt32() >> 16);		//获得高位值，即y坐标
                    // Example: with the source at screen (300,200) and the target at (100,150),
                    // client point (10,20) maps to screen (310,220) and then to target point
                    // (210,70).
                    System.Drawing.Point p = this.from.PointToScreen(new System.Drawing.Point(x, y));	//将窗体中的坐标转为整个显示屏的坐标
                    System.Drawing.Point p1 = this.to.PointToClient(p);									//将屏幕上的坐标转为客户区的坐标
                    // Repacks the translated point with y in the high 16 bits and x in the low 16
                    // bits, so (210,70) becomes 70 * 65536 + 210 = 4587730.
                    IntPtr newValue = (IntPtr)((p1.Y << 16) | p1.X);
                    // WParam is passed on unchanged. The target handles the message synchronously
                    // before this call returns.
                    MyMessageFilter.SendMessage(this.to.Handle.ToInt32(), m.Msg,
                    m.WParam.ToInt32(), newValue.ToInt32());

                    // Returning true keeps the source control from also receiving the message.
                    return true;
                }
                else if ((((m.Msg == 0x201) 
                    && (m.HWnd == this.from.Handle)) ))
                {

                    // This branch and the branches for 0x202 through 0x206 repeat the 0x200
                    // translation and forwarding unchanged. Only the message number differs.
                    ushort x = (ushort)(m.LParam.ToInt32() & 0xFFFF);	//获得低位值，即x坐标
                    ushort y = (ushort)(m.LParam.ToInt32() >> 16);		//获得高位值，即y坐标
                    System.Drawing.Point p = this.from.PointToScreen(new System.Drawing.Point(x, y));	//将窗体中的坐标转为整个显示屏的坐标
                    System.Drawing.Point p1 = this.to.PointToClient(p);									//将屏幕上的坐标转为客户区的坐标
                    IntPtr newValue = (IntPtr)((p1.Y << 16) | p1.X);
                    MyMessageFilter.SendMessage(this.to.Handle.ToInt32(), m.Msg,
                    m.WParam.ToInt32(), newValue.ToInt32());

                    return true;
                }
                else if ((((m.Msg == 0x202) 
                    && (m.HWnd == this.from.Handle)) ))
                {

                    ushort x = (ushort)(m.LParam.ToInt32() & 0xFFFF);	//获得低位值，即x坐标
                    ushort y = (ushort)(m.LParam.ToInt32() >> 16);		//获得高位值，即y坐标
                    System.Drawing.Point p = this.from.PointToScreen(new System.Drawing.Point(x, y));	//将窗体中的坐标转为整个显示屏的坐标
                    System.Drawing.Point p1 = this.to.PointToClient(p);									//将屏幕上的坐标转为客户区的坐标
                    IntPtr newValue = (IntPtr)((p1.Y << 16) | p1.X);
                    MyMessageFilter.SendMessage(this.to.Handle.ToInt32(), m.Msg,
                    m.WParam.ToInt32(), newValue.ToInt32());
  
                    return true;
                }
                else if (((m.Msg == 0x203) 
                    && (m.HWnd == this.from.Handle)) )
                {

                    ushort x = (ushort)(m.LParam.ToInt32() & 0xFFFF);	//获得低位值，即x坐标
                    ushort y = (ushort)(m.LParam.ToInt32() >> 16);		//获得高位值，即y坐标
                    System.Drawing.Point p = this.from.PointToScreen(new System.Drawing.Point(x, y));	//将窗体中的坐标转为整个显示屏的坐标
                    System.Drawing.Point p1 = this.to.PointToClient(p);									//将屏幕上的坐标转为客户区的坐标
                    IntPtr newValue = (IntPtr)((p1.Y << 16) | p1.X);
                    MyMessageFilter.SendMessage(this.to.Handle.ToInt32(), m.Msg,
                    m.WParam.ToInt32(), newValue.ToInt32());

                    return true;
                }
                else if (((m.Msg == 0x204) && (m.HWnd == this.from.Handle)))
                {

                    ushort x = (ushort)(m.LParam.ToInt32() & 0xFFFF);	//获得低位值，即x坐标
                    ushort y = (ushort)(m.LParam.ToInt32() >> 16);		//获得高位值，即y坐标
                    System.Drawing.Point p = this.from.PointToScreen(new System.Drawing.Point(x, y));	//将窗体中的坐标转为整个显示屏的坐标
                    System.Drawing.Point p1 = this.to.PointToClient(p);									//将屏幕上的坐标转为客户区的坐标
                    IntPtr newValue = (IntPtr)((p1.Y << 16) | p1.X);
                    MyMessageFilter.SendMessage(this.to.Handle.ToInt32(), m.Msg,
                    m.WParam.ToInt32(), newValue.ToInt32());

                    return true;
                }
                else if (((m.Msg == 0x205) && (m.HWnd == this.from.Handle)))
                {

                    ushort x = (ushort)(m.LParam.ToInt32() & 0xFFFF);	//获得低位值，即x坐标
                    ushort y = (ushort)(m.LParam.ToInt32() >> 16);		//获得高位值，即y坐标
                    System.Drawing.Point p = this.from.PointToScreen(new System.Drawing.Point(x, y));	//将窗体中的坐标转为整个显示屏的坐标
                    System.Drawing.Point p1 = this.to.PointToClient(p);									//将屏幕上的坐标转为客户区的坐标
                    IntPtr newValue = (IntPtr)((p1.Y << 16) | p1.X);
                    MyMessageFilter.SendMessage(this.to.Handle.ToInt32(), m.Msg,
                    m.WParam.ToInt32(), newValue.ToInt32());

                    return true;
                }
                else if (((m.Msg == 0x206) && (m.HWnd == this.from.Handle)))
                {

                    ushort x = (ushort)(m.LParam.ToInt32() & 0xFFFF);	//获得低位值，即x坐标
                    ushort y = (ushort)(m.LParam.ToInt32() >> 16);		//获得高位值，即y坐标
                    System.Drawing.Point p = this.from.PointToScreen(new System.Drawing.Point(x, y));	//将窗体中的坐标转为整个显示屏的坐标
                    System.Drawing.Point p1 = this.to.PointToClient(p);									//将屏幕上的坐标转为客户区的坐标
                    IntPtr newValue = (IntPtr)((p1.Y << 16) | p1.X);
                    MyMessageFilter.SendMessage(this.to.Handle.ToInt32(), m.Msg,
                    m.WParam.ToInt32(), newValue.ToInt32());

                    return true;
                }
            }
            catch (Exception)
            {

            }

            // Messages for other handles or numbers, and any that raised an exception, continue to
            // normal dispatch.
            return false;
        }
    }
}
