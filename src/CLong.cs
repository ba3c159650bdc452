/// <summary>
/// Long counterpart of CInt, built on CipherLong. The field keeps only the encoded value, get
/// decodes it, and save and load carry the encoded eight bytes through a DataQueue with Add and
/// GetLong. plus and minus skip counts of zero or below, cal adds any nonzero signed count, and
/// compare returns 1, -1 or 0 from the decoded values.
/// </summary>
public class CLong
{
    private long mValue;

    public CLong()
    {
        set(0);
    }

    public CLong(long value)
    {
        set(value);
    }

    public CLong(DataQueue queue)
    {
        load(queue);
    }

    public void release()
    {

    }

    public void set(long value)
    {
        mValue = CipherLong.encryption(value);
    }

    public long get()
    {
        return CipherLong.decyption(mValue);
    }

    public int getSize()
    {
        // Eight, the byte size of the raw field that save writes.
        return sizeof(long);
    }

    public void save(DataQueue queue)
    {
        if (null != queue)
        {
            queue.Add(mValue);
        }
    }

    public void load(DataQueue queue)
    {
        if (null != queue)
        {
            mValue = queue.GetLong();
        }
    }

    public void plus(long count)
    {
        if (count <= 0)
        {
            return;
        }

        long _value = get();
        _value += count;
        set(_value);
    }

    public void minus(long count)
    {
        if (count <= 0)
        {
            return;
        }

        long _value = get();
        _value -= count;
        set(_value);
    }

    public void cal(long count)
    {
        if (count == 0)
        {
            return;
        }

        long _value = get();
        _value += count;
        set(_value);
    }

    public int compare(CLong value)
    {
        long src_value = get();
        // value must not be null, because its decoded value is read for the comparison.
        long dest_value = value.get();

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
    public int compare(long value)
    {
        long src_value = get();
        long dest_value = value;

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
