namespace MX
{
}
