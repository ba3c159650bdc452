/// <summary>
/// Holds an int only in the form produced by CipherInt.encryption, decoding it on get and
/// re-encoding it on set. save and load move that encoded form through a DataQueue, so saved data
/// must be read back with load and not used as a plain number. plus and minus ignore counts of zero
/// or below, cal takes any nonzero signed count, and compare orders the decoded values.
/// </summary>
public class CInt
{
    private int mValue;

    public CInt()
    {
        set(0);
    }

    public CInt(int value)
    {
        set(value);
    }

    public CInt(DataQueue queue)
    {
        load(queue);
    }

    public void release()
    {

    }

    public int testGet()
    {
        // Returns the encoded field as stored, not the value given to set.
        return mValue;
    }

    public void set(int value)
    {
        mValue = CipherInt.encryption(value);
    }

    public int get()
    {
        return CipherInt.decyption(mValue);
    }

    public int getSize()
    {
        return sizeof(int);
    }

    public void save(DataQueue queue)
    {
        if (null != queue)
        {
            // Writes the encoded value, which is the same form load reads back.
            queue.Add(mValue);
        }
    }

    public void load(DataQueue queue)
    {
        if (null != queue)
        {
            mValue = queue.GetInt();
        }
    }

    public void plus(int count)
    {
        if (count <= 0)
        {
            return;
        }

        // For example, holding 5, plus(3) decodes 5, adds 3 and stores the encoding of 8; plus(-3)
        // changes nothing, while cal(-3) would leave 2.
        int _value = get();
        _value += count;
        set(_value);
    }

    public void minus(int count)
    {
        if (count <= 0)
        {
            return;
        }

        int _value = get();
        _value -= count;
        set(_value);
    }

    public void cal(int count)
    {
        if (count == 0)
        {
            return;
        }

        int _value = get();
        _value += count;
        set(_value);
    }

    public int compare(CInt value)
    {
        int src_value = get();
        int dest_value = value.get();

        if (src_value > dest_value)
        {
            return 1;
        }
        else if (src_value < dest_value)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
    public int compare(int value)
    {
        int src_value = get();
        int dest_value = value;

        if (src_value > dest_value)
        {
            return 1;
        }
        else if (src_value < dest_value)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
}
