/*
 * Drives a consent dialog made of three panels (GDPR_Read, GDPR_Notice, GDPR_ReadDisagree), and
 * each Show method activates one panel and hides the other two. A caller opens the dialog with
 * ShowGDPRRead or ShowGDPRReadDisagree and passes a callback, which is kept in mCallback;
 * SetPopupWindowClose stores a second callback. The button handlers save the choice under
 * VelrovoSave.INDEX.AGREE_GDPR, then call the popup callback and then the window callback,
 * skipping either one if it is unset. Declining leads to the notice panel. Confirming there saves
 * false and quits the application, while backing out returns to the disagree panel.
 */
using UnityEngine;

public class GDPRManager : MonoBehaviour
{
    public delegate void OnWindowClose();
    public delegate void OnPopupWindowClose();

    [SerializeField]
    private GameObject GDPR_Notice = null;

    [SerializeField]
    private GameObject GDPR_Read = null;

    [SerializeField]
    private GameObject GDPR_ReadDisagree = null;

    /// <summary>
    /// Set only through SetPopupWindowClose and never cleared in this class, so it survives panel
    /// changes.
    /// </summary>
    private OnPopupWindowClose mPopupCallback;
    /// <summary>
    /// Replaced on each ShowGDPRRead or ShowGDPRReadDisagree call. It stays null until one of them
    /// runs, and the handlers skip it while it is null.
    /// </summary>
    private OnWindowClose mCallback;

    public void SetPopupWindowClose(OnPopupWindowClose callback)
    {
        mPopupCallback = callback;
    }

    public void ShowGDPRRead(OnWindowClose callback)
    {
        GDPR_Read.SetActive(true);
        GDPR_Notice.SetActive(false);
        GDPR_ReadDisagree.SetActive(false);

        GameObject closeButton = MainHandlerMgr.GetTransformInChildren(GDPR_Read, "CloseButton").gameObject;

        if (Application.platform == RuntimePlatform.Android)
        {
            closeButton.SetActive(true);
        }
        else
        {
            closeButton.SetActive(false);
        }
        closeButton.SetActive(true);

        mCallback = callback;
    }

    public void ShowGDPRReadDisagree(OnWindowClose callback)
    {
        GDPR_Read.SetActive(false);
        GDPR_Notice.SetActive(false);
        GDPR_ReadDisagree.SetActive(true);

        GameObject closeButton = MainHandlerMgr.GetTransformInChildren(GDPR_ReadDisagree, "CloseButton").gameObject;

        if (Application.platform == RuntimePlatform.Android)
        {
            closeButton.SetActive(true);
        }
        else
        {
            closeButton.SetActive(false);
        }
        closeButton.SetActive(true);

        mCallback = callback;
    }

    public void ShowGDPRNotice()
    {
        GDPR_Read.SetActive(false);
        GDPR_Notice.SetActive(true);
        GDPR_ReadDisagree.SetActive(false);
    }

    public void OnReadAndAgreeButtonClick()
    {
        // The agreement is saved before the callbacks run, so a callback that reads
        // VelrovoSave.IsAgreeGEPR already sees true.
        VelrovoSave.saveFile(VelrovoSave.INDEX.AGREE_GDPR, true);

        if (mPopupCallback != null)
        {
            mPopupCallback();
        }
        if (mCallback != null)
        {
            mCallback();
        }
    }

    public void OnDisagreeButtonClick()
    {
        ShowGDPRNotice();
    }

    /// <summary>
    /// Confirms the disagreement: it saves false, runs both callbacks synchronously, and only then
    /// calls Application.Quit.
    /// </summary>
    public void OnYesButtonClick()
    {
        VelrovoSave.saveFile(VelrovoSave.INDEX.AGREE_GDPR, false);

        if (mPopupCallback != null)
        {
            mPopupCallback();
        }
        if (mCallback != null)
        {
            mCallback();
        }

        Application.Quit();
    }

    /// <summary>
    /// Moves from the notice panel back to the disagree panel and reuses the stored callback. If
    /// nothing was stored yet, this passes null.
    /// </summary>
    public void OnNoButtonClick()
    {
        ShowGDPRReadDisagree(mCallback);
    }

    public void OnLearnMoreButtonClick()
    {
        Application.OpenURL("http://gdprinfo.example:33364/GdprServer/aosdesc.html");
    }

    /// <summary>
    /// Closing the read panel quits without saving anything and without running a callback.
    /// </summary>
    public void OnGDPRReadCloseButton()
    {
        Application.Quit();
    }

    /// <summary>
    /// Runs the callbacks without writing to the save, so the stored GDPR flag keeps its previous
    /// value.
    /// </summary>
    public void OnGDPRReadDisagreeCloseButton()
    {
        if (mPopupCallback != null)
        {
            mPopupCallback();
        }
        if (mCallback != null)
        {
            mCallback();
        }
    }
}
