// base of the classes that keep a block of the save file; each one holds its own load, save and init
public abstract class SaveBehavior
{
}
