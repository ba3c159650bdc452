/*
 * Holds the player's option settings, five flags and three integers, and stores them as one
 * versioned block on a DataQueue through a SaveDataHandler. init sets the defaults, and load
 * resets to them before reading the stored fields. getSaveSize and save walk the same eight fields
 * in the same order, which must match the order in which load reads them.
 */
using UnityEngine;

public class OptionDataUnit : SaveBehavior
{

    /// <summary>
    /// Written to the header; load reads the fields only when the stored version is at least 1.
    /// </summary>
    private const int SAVE_VERSION = 1;
    private bool bMusic;
    private bool bSoundFx;
    private bool bVibrate;
    private bool bPush;
    private int iControl;
    private int iLanguage;
    private int iGraphic;
    private bool bGoogleSignIn;
   private SaveDataHandler mSaveHandler;

    public OptionDataUnit()
    {
        mSaveHandler = new SaveDataHandler();
    }

    public void release()
    {
      
    }
    public void free()
    {
    }

    public bool isMusicOn()
    {
        return bMusic;
    }
    public void setMusicOn(bool state)
    {
        bMusic = state;
    }
    public bool isSoundFxOn()
    {
        return bSoundFx;
    }
    public void setSoundFxOn(bool state)
    {
        bSoundFx = state;
    }
    public bool isVibrateOn()
    {
        return bVibrate;
    }
    public void setVibrateOn(bool state)
    {
        bVibrate = state;
    }
    public bool isPushOn()
    {
        return bPush;
    }
    public void setPushOn(bool state)
    {
        bPush = state;
    }
    public int getControl()
    {
        return iControl;
    }
    public void setControl(int control)
    {
        iControl = control;
    }
    public int getLanguage()
    {
        return iLanguage;
    }
    public void setLanguage(int lan)
    {
        iLanguage = lan;
    }
    public int getGraphic()
    {
        return iGraphic;
    }
    public void setGraphic(int graphic)
    {
        iGraphic = graphic;
    }

    public void setGoogleSignIn( bool state)
    {
        bGoogleSignIn = state;
    }

    public bool isGoogleSignIn()
    {
        return bGoogleSignIn;
    }

    /// <summary>
    /// Defaults: every flag on, control 2, graphic 1, language 2.
    /// </summary>
    public void init()
    {
        bMusic = true;
        bSoundFx = true;
        bVibrate = true;
        bPush = true;
        iControl = 2;
        iGraphic = 1;
        bGoogleSignIn = true;
        iLanguage = 2;
    }

    /// <summary>
    /// Resets to the defaults before reading, so a stored version below 1 leaves the defaults in
    /// place. Each read gets the current field value as its second argument. Fields are read as
    /// music, sound effects, vibrate, push, control, language, graphic, sign-in, which is the order
    /// save writes them.
    /// </summary>
    public void load(DataQueue queue)
    {
        if (queue != null)
        {
            free();
            init();

            int iLoadVersion = mSaveHandler.loadHeader(queue);
            if (iLoadVersion >= 1)
            {
                bMusic = mSaveHandler.load(queue, bMusic);
                bSoundFx = mSaveHandler.load(queue, bSoundFx);
                bVibrate = mSaveHandler.load(queue, bVibrate);
                bPush = mSaveHandler.load(queue, bPush);
                iControl = mSaveHandler.load(queue, iControl);
                iLanguage = mSaveHandler.load(queue, iLanguage);
                iGraphic = mSaveHandler.load(queue, iGraphic);
                bGoogleSignIn = mSaveHandler.load(queue, bGoogleSignIn);
            }
            // Runs after the fields are read, whatever the stored version.
            mSaveHandler.setOffset(queue);
        }
    }

    /// <summary>
    /// Header size plus the size of each of the eight fields, taken in save order; save puts this
    /// total into the header.
    /// </summary>
    public int getSaveSize()
    {
        int iSaveVersion = SAVE_VERSION;
        mSaveHandler.setHeaderSize();
        if (iSaveVersion >= 1)
        {
            mSaveHandler.addSize(bMusic);
            mSaveHandler.addSize(bSoundFx);
            mSaveHandler.addSize(bVibrate);
            mSaveHandler.addSize(bPush);
            mSaveHandler.addSize(iControl);
            mSaveHandler.addSize(iLanguage);
            mSaveHandler.addSize(iGraphic);
            mSaveHandler.addSize(bGoogleSignIn);
        }

        return mSaveHandler.getSaveSize();
    }
    /// <summary>
    /// Writes the header, then the eight fields. Any change in their order must also be made in
    /// load and getSaveSize, or saved options would be read into the wrong fields.
    /// </summary>
    public void save(DataQueue queue)
    {
        if (queue != null)
        {
            int iSaveVersion = SAVE_VERSION;
            mSaveHandler.saveHeader(queue, getSaveSize(), iSaveVersion);
            if (iSaveVersion >= 1)
            {
                mSaveHandler.save(queue, bMusic);
                mSaveHandler.save(queue, bSoundFx);
                mSaveHandler.save(queue, bVibrate);
                mSaveHandler.save(queue, bPush);
                mSaveHandler.save(queue, iControl);
                mSaveHandler.save(queue, iLanguage);
                mSaveHandler.save(queue, iGraphic);
                mSaveHandler.save(queue, bGoogleSignIn);
            }
        }
    }
}
