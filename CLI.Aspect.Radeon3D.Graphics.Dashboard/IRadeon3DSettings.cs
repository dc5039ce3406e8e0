/*
 * Contracts for sources of 3D settings. IRadeon3DSettings builds feature and CrossFire view
 * models, takes them back through its Update methods, saves, and reports whether anything changed.
 * IRadeon3DSettingGroup builds one feature view model and is updated through a string-keyed
 * dictionary.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
  using System.Collections.Generic;
  using System.Collections.ObjectModel;

  public interface IRadeon3DSettings
  {
    ObservableCollection<Radeon3DFeatureViewModel> CreateViewModels();
    
    Radeon3DCrossFireViewModel CreateCrossFireViewModel();
    
    void Update(ObservableCollection<Radeon3DFeatureViewModel> viewModels);

    void UpdateCrossFire(Radeon3DCrossFireViewModel crossFireViewModel);

    void Save();

    bool Changed { get; }
  }

  public interface IRadeon3DSettingGroup
  {
    Radeon3DFeatureViewModel CreateViewModels();

    void Update(Dictionary<string, Radeon3DFeatureSettingViewModel> viewModels);
  }
}
