using UnityEngine;

public class SpecieSmall : Specie {
}
