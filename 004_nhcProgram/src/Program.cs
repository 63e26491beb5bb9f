namespace NHC_PROGRAM
{
}
