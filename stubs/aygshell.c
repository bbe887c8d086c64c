/* Stand-in for the device's native aygshell.dll, built by the build into libaygshell.so:
   SHInitExtraControls has no extra controls to register here and reports success. */
int SHInitExtraControls(void)
{
    return 1;
}
