/*
 * Drives a five-recipe book screen, with one public method per recipe meant to be wired to that
 * recipe's button. Each press toggles its own panel: if the panel is not active it opens it and
 * turns the other four panels off, and otherwise it only closes it. Whatever the branch, the press
 * then shows its own recipe image, hides the other four images, puts the openBook texture on the
 * background and hides the recipe book text. The methods share no fields beyond these scene
 * objects, so the state lives entirely in which objects are active.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecipeButtons : MonoBehaviour
{
    /// <summary>
    /// Must carry a RawImage component; each press replaces its texture with openBook and nothing
    /// here puts the earlier texture back.
    /// </summary>
    [SerializeField] private GameObject background;
    [SerializeField] private Texture openBook;
    [SerializeField] private GameObject recipeBookText;

    /// <summary>
    /// Opening a panel through a press turns the other four panels off, so after any opening press
    /// exactly one panel is active.
    /// </summary>
    [SerializeField] private GameObject jellyPanel;
    [SerializeField] private GameObject cakePanel;
    [SerializeField] private GameObject biscuitsPanel;
    [SerializeField] private GameObject teaPanel;
    [SerializeField] private GameObject sconesPanel;

    // the recipe images
    [SerializeField] private GameObject jellyRecipe;
    [SerializeField] private GameObject cakeRecipe;
    [SerializeField] private GameObject biscuitsRecipe;
    [SerializeField] private GameObject teaRecipe;
    [SerializeField] private GameObject sconesRecipe;

    public void JellyPress()
    {
        // activeInHierarchy is also false when a parent object is inactive, so in that case the
        // press takes the opening branch even if the panel's own flag is on.
        if (jellyPanel.activeInHierarchy == false)
        {
            jellyPanel.SetActive(true);
            cakePanel.SetActive(false);
            biscuitsPanel.SetActive(false);
            teaPanel.SetActive(false);
            sconesPanel.SetActive(false);
        }
        else
        {
            // Closing only hides this panel and leaves the others as they are.
            jellyPanel.SetActive(false);
        }

        // This runs after either branch, so pressing jelly twice ends with the jelly panel hidden
        // but the jelly recipe image still shown.
        jellyRecipe.SetActive(true);
        cakeRecipe.SetActive(false);
        biscuitsRecipe.SetActive(false);
        teaRecipe.SetActive(false);
        sconesRecipe.SetActive(false);

        // GetComponent is looked up again on every press rather than cached.
        background.GetComponent<RawImage>().texture = openBook;
        recipeBookText.SetActive(false);
    }

    /// <summary>
    /// Same toggle-then-show pattern as JellyPress, with cake as the chosen recipe.
    /// </summary>
    public void CakePress()
    {
        if (cakePanel.activeInHierarchy == false)
        {
            jellyPanel.SetActive(false);
            cakePanel.SetActive(true);
            biscuitsPanel.SetActive(false);
            teaPanel.SetActive(false);
            sconesPanel.SetActive(false);
        }
        else
        {
            cakePanel.SetActive(false);
        }

        jellyRecipe.SetActive(false);
        cakeRecipe.SetActive(true);
        biscuitsRecipe.SetActive(false);
        teaRecipe.SetActive(false);
        sconesRecipe.SetActive(false);

        background.GetComponent<RawImage>().texture = openBook;
        recipeBookText.SetActive(false);
    }

    /// <summary>
    /// Same pattern, with biscuits as the chosen recipe.
    /// </summary>
    public void BiscuitsPress()
    {
        if (biscuitsPanel.activeInHierarchy == false)
        {
            jellyPanel.SetActive(false);
            cakePanel.SetActive(false);
            biscuitsPanel.SetActive(true);
            teaPanel.SetActive(false);
            sconesPanel.SetActive(false);
        }
        else
        {
            biscuitsPanel.SetActive(false);
        }


        jellyRecipe.SetActive(false);
        cakeRecipe.SetActive(false);
        biscuitsRecipe.SetActive(true);
        teaRecipe.SetActive(false);
        sconesRecipe.SetActive(false);

        background.GetComponent<RawImage>().texture = openBook;
        recipeBookText.SetActive(false);
    }

    /// <summary>
    /// Same pattern, with tea as the chosen recipe.
    /// </summary>
    public void TeaPress()
    {
        if (teaPanel.activeInHierarchy == false)
        {
            jellyPanel.SetActive(false);
            cakePanel.SetActive(false);
            biscuitsPanel.SetActive(false);
            teaPanel.SetActive(true);
            sconesPanel.SetActive(false);
        }
        else
        {
            teaPanel.SetActive(false);
        }


        jellyRecipe.SetActive(false);
        cakeRecipe.SetActive(false);
        biscuitsRecipe.SetActive(false);
        teaRecipe.SetActive(true);
        sconesRecipe.SetActive(false);

        background.GetComponent<RawImage>().texture = openBook;
        recipeBookText.SetActive(false);
    }

    /// <summary>
    /// Same pattern, with scones as the chosen recipe.
    /// </summary>
    public void SconesPress()
    {
        if (sconesPanel.activeInHierarchy == false)
        {
            jellyPanel.SetActive(false);
            cakePanel.SetActive(false);
            biscuitsPanel.SetActive(false);
            teaPanel.SetActive(false);
            sconesPanel.SetActive(true);
        }
        else
        {
            sconesPanel.SetActive(false);
        }


        jellyRecipe.SetActive(false);
        cakeRecipe.SetActive(false);
        biscuitsRecipe.SetActive(false);
        teaRecipe.SetActive(false);
        sconesRecipe.SetActive(true);

        background.GetComponent<RawImage>().texture = openBook;
        recipeBookText.SetActive(false);
    }
}
