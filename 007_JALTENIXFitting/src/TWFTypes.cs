namespace JALTENIX.Fitting
{
}
