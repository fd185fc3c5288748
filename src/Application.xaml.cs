using System.Windows;

namespace WpfApplication1 
{ 
    /// <summary> 
    /// Interaction logic for Application.xaml 
    /// </summary> 
    public partial class App : Application 
    { 
    } 
}
