namespace EjViewer.Data
{
}
