/*
 * Carries what one mail row needs: the mail's position in the save list, its data, and the
 * listener that handles its claim. The index is set only by the constructor, while the data and
 * listener can be replaced later.
 */
using UnityEngine;

public class MailCellData
{
    private int iMailIndex { get; set; }

    private MailDataUnit mData { get; set; }

    private MailCellListener mListener { get; set; }

    #region 생성자
    public MailCellData(int index, MailDataUnit data, MailCellListener listener) { iMailIndex = index; mData = data; mListener = listener; }
    #endregion

    public int getIndex()
    {
        return iMailIndex;
    }

    public void setMailDataUnit(MailDataUnit data)
    {
        mData = data;
    }

    public MailDataUnit getMailData()
    {
        return mData;
    }

    public void SetMailCellListener(MailCellListener listener)
    {
        mListener = listener;
    }

    public MailCellListener getMailCellListener()
    {
        return mListener;
    }
}
