/* Stand-in for the device's native coredll.dll, built by the build into libcoredll.so:
   CreateWindowEx creates no window here; it returns a new non-null handle for each call. */
void *CreateWindowEx(unsigned int exStyle, const char *className, const char *windowName,
                     unsigned int style, int x, int y, int width, int height,
                     void *parent, void *menu, void *instance, void *param)
{
    static long handles;
    return (void *)++handles;
}
