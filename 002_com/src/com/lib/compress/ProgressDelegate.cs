/*
 * Callback signature reporting total file size and the amount processed so far.
 */
namespace com.lib.compress
{
    public delegate void ProgressDelegate(long fileSize,long processSize);
}
