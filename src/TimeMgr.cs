//回调方法
public delegate void TimerCallBack(params object[] objs);
